/*
 * The page rectangle of one key checkbox of the per-key layout, used by the box selection
 * (GetAllKeyLocation fills it; the mouse handlers compare it with the dragged box).
 */
namespace CC
{
    public partial class Page_LED_Device
    {
        public class KeyBoardLocation
        {
            public string Name { get; set; }
            public double LeftPoint { get; set; }
            public double TopPoint { get; set; }
            public double RightPoint { get; set; }
            public double BottomPoint { get; set; }
        }
    }
}
