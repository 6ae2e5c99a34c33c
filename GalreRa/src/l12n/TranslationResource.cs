using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalreRa.l12n
{
	/// <summary>
	/// One named translatable string as it appears in the JSON resource file.
	/// </summary>
	class Translation
	{
		[JsonProperty("name")]
		public string Name { get; set; }
		
        /// <summary>
        /// Gets or sets the translation. The format is compatible with the string format of the .NET framework and Java.
        /// </summary>
        [JsonProperty("text")]
		public string Text { get; set; }		
	}
	
	/// <summary>
	/// Translation resource. Contains all strings which need to be translated.
	/// </summary>
	class TranslationResource
	{
		/// <summary>
		/// JSON shape is {"resources": {"string": [{"name", "text"}, ...]}}, nested through
		/// TranslationResourceWrapper.
		/// </summary>
		[JsonProperty("string")]
		public List<Translation> Translations { get; set; }
	}
	
	class TranslationResourceWrapper
	{	
		[JsonProperty("resources")]
		public TranslationResource Resources { get; set; }
	}
}
