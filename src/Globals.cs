/*
 * Shared names: the board vocabulary, its default term, a cache key and the module setting that
 * holds the chosen board.
 */
namespace ZaldaVia.PinDNN.Board
{
    public class Globals
    {
        public const string BOARD_VOCABULARY_NAME = "PinDNN Boards";
        public const string BOARD_CACHE_KEY = "PinDNN_Boards";
        public const string BOARD_DEFAULT_TERM_NAME = "General";
        public const string BOARD_SETTINGS_KEY = "BoardTopicId";
    }
}
