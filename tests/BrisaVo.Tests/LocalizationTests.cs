/*
 * Tests that Localization.Text picks its string by the prefix in GameConfig.language, and reads
 * the private table through reflection to check that every name exists in all four languages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace BrisaVo.Tests
{
    // Every test that sets GameConfig.language stays in this class, so that xunit's parallel
    // classes don't race on it.
    public class LocalizationTests
    {
        [Fact]
        public void TextFollowsTheConfiguredLanguage()
        {
            // The shared language is restored in finally, so a failed assertion cannot leave later
            // tests in another language.
            var saved = GameConfig.language;
            try
            {
                GameConfig.language = "cn";
                Assert.Equal("浏览", Localization.Text("browse"));
                GameConfig.language = "tw";
                Assert.Equal("瀏覽", Localization.Text("browse"));
                GameConfig.language = "en";
                Assert.Equal("Browse", Localization.Text("browse"));
                GameConfig.language = "kr";
                Assert.Equal("찾아보기", Localization.Text("browse"));
            }
            finally
            {
                GameConfig.language = saved;
            }
        }

        [Fact]
        public void UnknownKeyThrows()
        {
            Assert.Throws<KeyNotFoundException>(() => Localization.Text("no_such_key"));
        }

        [Fact]
        public void EveryNameHasAllFourLanguages()
        {
            // The field is read by name, so renaming it fails this test at run time, not at
            // compile time.
            var table = (Dictionary<string, string>)typeof(Localization)
                .GetField("textDict", BindingFlags.NonPublic | BindingFlags.Static)
                .GetValue(null);
            var prefixes = new[] { "cn", "tw", "en", "kr" };
            // "cn_browse" gives "browse", and Distinct merges its four language entries into one
            // name.
            var names = table.Keys.Select(key => key.Substring(key.IndexOf('_') + 1)).Distinct();

            foreach (var name in names)
                foreach (var prefix in prefixes)
                    Assert.True(table.ContainsKey(prefix + "_" + name), prefix + "_" + name + " is missing");
        }
    }
}
