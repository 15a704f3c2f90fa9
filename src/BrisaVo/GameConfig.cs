/*
 * Static settings used across the installer; the language value selects which prefix
 * Localization.Text puts before each key.
 */
namespace BrisaVo
{
    class GameConfig
    {
        public static string installerVersion = "1.0.10";
        public static string company = "mover";
        public static string gameCode = "twcfwlpc";
        //tw cn en kr
        public static string language = "tw";
        public static string region = "tw";
    }
}
