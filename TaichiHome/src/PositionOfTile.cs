namespace TaichiHome
{
    /// <summary>
    /// Margin of one tile in the second row and the column it was placed in.
    /// </summary>
    public class PositionOfTile
    {
        public int column;
        public double left;
        public double top;
        public double right;
        public double bottom;
    }
}
