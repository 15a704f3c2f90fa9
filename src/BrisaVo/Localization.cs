/*
 * Holds every string the installer shows, in one table keyed by language prefix plus text key, and
 * returns the string for the language set in GameConfig. Callers pass only the bare key, such as
 * "browse", and Text adds the prefix on each call. A change to GameConfig.language at run time
 * therefore affects every later lookup.
 */
using System.Collections.Generic;

namespace BrisaVo
{
    class Localization
    {

        /// <summary>
        /// Each text key appears four times, once for each prefix: cn, tw, en and kr. A new key
        /// needs all four entries, or Text throws for any language that lacks one. Empty values,
        /// such as the en and kr extract tips, are found and come back as empty text rather than
        /// failing.
        /// </summary>
        static Dictionary<string, string> textDict = new Dictionary<string, string>()
        {
             {"cn_page_title", "游戏安装器"},
            {"tw_page_title", "遊戲安裝器"},
            {"en_page_title", "Game Launcher"},
            {"kr_page_title", "데스가르드 설치"},

            {"cn_browse", "浏览"},
            {"tw_browse", "瀏覽"},
            {"en_browse", "Browse"},
            {"kr_browse", "찾아보기"},

            {"cn_start_download", "安装"},
            {"tw_start_download", "安裝"},
            {"en_start_download", "Install"},
            {"kr_start_download", "설치"},

            {"cn_start_update", "更新"},
            {"tw_start_update", "更新"},
            {"en_start_update", "Update"},
            {"kr_start_update", "업데이트"},

        {"cn_sure_kill_game", "更新前请先确认已关闭游戏进程" },
        {"tw_sure_kill_game", "更新前請先確認已關閉遊戲程式" },
        {"en_sure_kill_game", "Please exit the game to update" },
        {"kr_sure_kill_game", "업데이트 하기 전에 게임 프로그램을 종료했는지 확인해 주세요. " },

            {"cn_file_size", "游戏文件大小"},
            {"tw_file_size", "遊戲文件大小"},
            {"en_file_size", "File Size"},
            {"kr_file_size", "파일 크기"},

            {"cn_downloading", "下载中"},
            {"tw_downloading", "下載中"},
            {"en_downloading", "Downloading"},
            {"kr_downloading", "다운로드 중"},

            {"cn_speed", "下载速度"},
            {"tw_speed", "下載速度"},
            {"en_speed", "Speed"},
            {"kr_speed", "다운로드 속도"},

            {"cn_start_game", "启动游戏"},
            {"tw_start_game", "啓動遊戲"},
            {"en_start_game", "Start Game"},
            {"kr_start_game", "게임 시작"},

            {"cn_init_fail", "初始化失败"},
            {"tw_init_fail", "初始化失敗"},
            {"en_init_fail", "Initialize fail"},
            {"kr_init_fail", "초기화 실패"},

        {"cn_download_fail", "下载失败" },
        {"tw_download_fail", "下載失敗" },
        {"en_download_fail", "Download fail" },
        {"kr_download_fail", "다운로드 실패" },

            {"cn_download_finish", "下载完成"},
            {"tw_download_finish", "下載完成"},
            {"en_download_finish", "Finish"},
            {"kr_download_finish", "다운로드 완료"},

            {"cn_extracting", "解压中..."},
            {"tw_extracting", "解壓中..."},
            {"en_extracting", "Extracting..."},
            {"kr_extracting", "압축 해제"},

            {"cn_extract_fail", "解压失败"},
            {"tw_extract_fail", "解壓失敗"},
            {"en_extract_fail", "Extract fail"},
            {"kr_extract_fail", "압축 해제 실패"},

            {"cn_start_game_fail", "目标程序缺失"},
            {"tw_start_game_fail", "目標程序缺失"},
            {"en_start_game_fail", "Missing target application"},
        {"kr_start_game_fail", "게임 실행에 실패하였습니다. 재설치 후 다시 시도 부탁드립니다." },

        {"cn_extract_tips", "当进度达到100%后，将进行资源解压，时长约为1分钟，烦请耐心等待" },
        {"tw_extract_tips", "當進度達到100%後，將進行資源解壓，時長約為1分鐘，煩請耐心等待" },
        {"en_extract_tips", "" },
        {"kr_extract_tips", "" }
        };

        /// <summary>
        /// Example: with language "tw" and key "browse", the lookup key is "tw_browse". An unknown
        /// key, or a language outside the four prefixes, makes the dictionary indexer throw
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public static string Text(string key)
        {
            string lanKey = GameConfig.language + "_" + key;
            return textDict[lanKey];
        }

    }
}
