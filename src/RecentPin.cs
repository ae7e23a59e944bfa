/*
 * A pin that also records which user added it.
 */
namespace ZaldaVia.PinDNN.Board
{
    public class RecentPin : Pin
    {
        public int UserId { get; set; }
    }
}
