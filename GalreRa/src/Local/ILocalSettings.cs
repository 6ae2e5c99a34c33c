using System.Collections.Generic;

namespace GalreRa.Local
{
    /// <summary>
    /// Where UserSettings reads its stored values from and writes them back to.
    /// </summary>
    public interface ILocalSettings
    {
        Dictionary<string, string> GetSettings();

        void UpdateSettings(Dictionary<string, string> settings);
    }
}
