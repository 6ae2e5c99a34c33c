/*
 * Checks UserSettings and Strings without a server. Values read from settings.cfg are merged with
 * defaults, read as typed values, changed and saved back. Strings maps keys to texts from a JSON
 * resource list.
 */
using System.Collections.Generic;
using GalreRa.l12n;
using GalreRa.Local;
using Xunit;

namespace Jaldara.Tests
{
    public class SettingsAndStringsTests
    {
        [Fact]
        public void SettingsFileRoundTripsThroughUserSettings()
        {
            // The server value holds further colons, so only the first colon on a line may split
            // key from value.
            XamarinFileAccess.WriteStringToFile("# a comment\nserver: http://127.0.0.1:1/x:y\ncolor_scheme: 3\n", "settings.cfg");
            var local = new XamarinLocalSettings();

            // Defaults fill only what the file lacks: server keeps the file's value, while
            // calendar_id comes from here.
            UserSettings.Load(local, new Dictionary<string, string> { { "server", "default" }, { "calendar_id", "0" } });

            Assert.Equal("http://127.0.0.1:1/x:y", UserSettings.GetString("server"));
            Assert.Equal(3, UserSettings.GetInt("color_scheme"));
            Assert.Equal("0", UserSettings.GetString("calendar_id"));
            // savelogin is in neither the file nor the defaults, yet reads true.
            Assert.True(UserSettings.GetBoolean("savelogin"));
            Assert.Equal("fallback", UserSettings.GetString("missing", "fallback"));
            // Without a fallback, an unknown key throws instead of returning a value.
            Assert.Throws<KeyNotFoundException>(() => UserSettings.GetString("missing"));

            UserSettings.Put("savelogin", false);
            UserSettings.Put("color_scheme", 4);
            UserSettings.Remove("username");
            UserSettings.Save();

            var stored = local.GetSettings();
            Assert.Equal("False", stored["savelogin"]);
            Assert.Equal("4", stored["color_scheme"]);
            Assert.Equal("0", stored["calendar_id"]);
            // After Remove and Save, username is still written, with an empty value.
            Assert.Equal(string.Empty, stored["username"]);
        }

        [Fact]
        public void StringsTranslateKnownKeysAndEchoUnknownOnes()
        {
            // "at" appears twice, and the assertion shows the later entry wins.
            Strings.InitWithJson("{\"resources\":{\"string\":[{\"name\":\"at\",\"text\":\"um\"},{\"name\":\"at\",\"text\":\"at\"},{\"name\":\"ago\",\"text\":\"ago\"}]}}");

            Assert.Equal("at", Strings.Get("at"));
            Assert.Equal("ago", Strings.Get("ago"));
            Assert.Equal("unknown_key", Strings.Get("unknown_key"));
        }
    }
}
