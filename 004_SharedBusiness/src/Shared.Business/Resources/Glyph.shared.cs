namespace Shared.Business.Resources
{
    public class Glyph
    {
        /// <summary>
        /// Glyph chỉnh sửa bình luận
        /// </summary>
        public const string Edit = "\uF044";
        public const string Check = "\uF00C";
    }
}
