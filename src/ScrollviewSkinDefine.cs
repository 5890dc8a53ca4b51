namespace UnityScrollview
{
    /// <summary>
    /// The names of a scroll view skin's assets.
    /// </summary>
    public class ScrollviewSkinDefine
    {
        public string Background { get; set; } = "Background";
    }
}
