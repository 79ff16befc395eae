/*
 * Holds whether the feature is supported and a type string.
 */
namespace TaichiHome.Controls
{
    public class SplendidBackgroundResult
    {
        public bool bIsSupportSplendid = false;
        public string strType = "";
    }
}
