/*
 * Exposes every image the windows use as a static Bitmap property. Each getter calls Blank, which
 * paints a new 32-by-32 bitmap filled with Gainsboro. No bitmap is cached or shared, so each read
 * allocates a fresh image that belongs to the code that read it. Every name, whatever its suffix,
 * therefore yields the same picture.
 */
using System.Drawing;

namespace TeacherTerminal.Properties
{
    /// <summary>
    /// Placeholder art: the program's images are not in the tree, so every image the windows use
    /// is a blank bitmap under its own name.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds the bitmap that each property returns. The Graphics object is disposed by the
        /// using block before the return, but the Bitmap is not, so disposing it is up to whoever
        /// keeps the returned image.
        /// </summary>
        private static Bitmap Blank()
        {
            // Without a pixel format argument, GDI+ creates a 32-bit ARGB bitmap whose pixels
            // start fully transparent.
            Bitmap bitmap = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Clear fills every pixel with the opaque colour; without it the image would be
                // invisible on any background.
                g.Clear(Color.Gainsboro);
            }
            return bitmap;
        }
        /// <summary>
        /// Every getter runs Blank again, so reading Exercise_Last twice gives two distinct Bitmap
        /// objects with equal pixels. Reference comparisons between images never match, and reading
        /// a property inside a paint or mouse handler allocates GDI memory on each call unless the
        /// result is stored or disposed.
        /// </summary>
        internal static Bitmap Exercise_Last { get { return Blank(); } }
        /// <summary>
        /// The _down, _enabled and _move variants here render exactly like the base image. Any code
        /// that swaps between them on press, hover or enable changes nothing visible.
        /// </summary>
        internal static Bitmap Exercise_Last_down { get { return Blank(); } }
        internal static Bitmap Exercise_Last_enabled { get { return Blank(); } }
        internal static Bitmap Exercise_Last_move { get { return Blank(); } }
        internal static Bitmap Exercise_Next { get { return Blank(); } }
        internal static Bitmap Exercise_Next_down { get { return Blank(); } }
        internal static Bitmap Exercise_Next_enabled { get { return Blank(); } }
        internal static Bitmap Exercise_Next_move { get { return Blank(); } }
        /// <summary>
        /// The Exercise_Right group follows the same four-name pattern as Exercise_Last and
        /// Exercise_Next, and all four again produce identical Gainsboro squares.
        /// </summary>
        internal static Bitmap Exercise_Right { get { return Blank(); } }
        internal static Bitmap Exercise_Right_down { get { return Blank(); } }
        internal static Bitmap Exercise_Right_enabled { get { return Blank(); } }
        internal static Bitmap Exercise_Right_move { get { return Blank(); } }
        /// <summary>
        /// Exercise_Show_answer and Exercise_visible_answer have no state variants. Toggling
        /// between the two still shows the same image.
        /// </summary>
        internal static Bitmap Exercise_Show_answer { get { return Blank(); } }
        internal static Bitmap Exercise_Stop { get { return Blank(); } }
        internal static Bitmap Exercise_Stop_down { get { return Blank(); } }
        internal static Bitmap Exercise_Stop_enabled { get { return Blank(); } }
        internal static Bitmap Exercise_Stop_move { get { return Blank(); } }
        internal static Bitmap Exercise_visible_answer { get { return Blank(); } }
        internal static Bitmap Exerciselog { get { return Blank(); } }
        /// <summary>
        /// Logo and caption images such as MainLogo1 are 32 pixels square like every other entry. A
        /// picture box in Normal or CenterImage mode shows only a small grey square, and in Zoom or
        /// StretchImage mode it fills with one flat colour.
        /// </summary>
        internal static Bitmap MainLogo1 { get { return Blank(); } }
        internal static Bitmap Refresh { get { return Blank(); } }
        internal static Bitmap Refresh1 { get { return Blank(); } }
        internal static Bitmap Refresh_down { get { return Blank(); } }
        internal static Bitmap Refresh_enabled { get { return Blank(); } }
        internal static Bitmap Sign { get { return Blank(); } }
        internal static Bitmap Sign_down { get { return Blank(); } }
        internal static Bitmap Sign_move { get { return Blank(); } }
        internal static Bitmap Unbinded { get { return Blank(); } }
        /// <summary>
        /// ZoomIn_down and ZoomOut_down_ exist without matching base names. ZoomOut_down_ keeps its
        /// trailing underscore, so callers must use that exact identifier.
        /// </summary>
        internal static Bitmap ZoomIn_down { get { return Blank(); } }
        internal static Bitmap ZoomOut_down_ { get { return Blank(); } }
        /// <summary>
        /// The all_sign, btn_supplement and sign images use disable, dropdown, hover and normal
        /// suffixes instead of the _down/_move/_enabled pattern. They are still produced by the
        /// same Blank call.
        /// </summary>
        internal static Bitmap all_sign_disable { get { return Blank(); } }
        internal static Bitmap all_sign_dropdown { get { return Blank(); } }
        internal static Bitmap all_sign_hover { get { return Blank(); } }
        internal static Bitmap all_sign_normal { get { return Blank(); } }
        /// <summary>
        /// Wherever one of these images is a control's BackgroundImage, WinForms tiles it by
        /// default. A large area then shows one uniform Gainsboro fill rather than a visible
        /// 32-pixel pattern.
        /// </summary>
        internal static Bitmap beijing { get { return Blank(); } }
        internal static Bitmap binded { get { return Blank(); } }
        internal static Bitmap binding { get { return Blank(); } }
        internal static Bitmap binding_down { get { return Blank(); } }
        internal static Bitmap binding_enabled { get { return Blank(); } }
        internal static Bitmap binding_move { get { return Blank(); } }
        internal static Bitmap btn_supplement_disable { get { return Blank(); } }
        internal static Bitmap btn_supplement_dropdown { get { return Blank(); } }
        internal static Bitmap btn_supplement_hover { get { return Blank(); } }
        internal static Bitmap btn_supplement_normal { get { return Blank(); } }
        internal static Bitmap button_Abilityexpand { get { return Blank(); } }
        internal static Bitmap button_Abilityexpand_down { get { return Blank(); } }
        internal static Bitmap button_Abilityexpand_enabled { get { return Blank(); } }
        internal static Bitmap button_Abilityexpand_move { get { return Blank(); } }
        /// <summary>
        /// The button_Knowledgeapplication group names its pressed variant _dwon, and button_min
        /// names it _dowm. Those identifiers are used as spelled.
        /// </summary>
        internal static Bitmap button_Knowledgeapplication { get { return Blank(); } }
        internal static Bitmap button_Knowledgeapplication_dwon { get { return Blank(); } }
        internal static Bitmap button_Knowledgeapplication_enabled { get { return Blank(); } }
        internal static Bitmap button_Knowledgeapplication_move { get { return Blank(); } }
        internal static Bitmap button_basicconcept { get { return Blank(); } }
        internal static Bitmap button_basicconcept_down { get { return Blank(); } }
        internal static Bitmap button_basicconcept_enabled { get { return Blank(); } }
        internal static Bitmap button_basicconcept_move { get { return Blank(); } }
        internal static Bitmap button_close { get { return Blank(); } }
        internal static Bitmap button_close_down { get { return Blank(); } }
        internal static Bitmap button_close_move { get { return Blank(); } }
        internal static Bitmap button_fullscreen { get { return Blank(); } }
        internal static Bitmap button_fullscreen_Enabled { get { return Blank(); } }
        internal static Bitmap button_fullscreen_down { get { return Blank(); } }
        internal static Bitmap button_fullscreen_move { get { return Blank(); } }
        /// <summary>
        /// button_login_ok has only a _move variant and no _down, so a login button that expects a
        /// pressed image must reuse one of these two.
        /// </summary>
        internal static Bitmap button_login_ok { get { return Blank(); } }
        internal static Bitmap button_login_ok_move { get { return Blank(); } }
        internal static Bitmap button_min { get { return Blank(); } }
        internal static Bitmap button_min_dowm { get { return Blank(); } }
        internal static Bitmap button_min_move { get { return Blank(); } }
        internal static Bitmap button_quzireport { get { return Blank(); } }
        internal static Bitmap button_quzireport_down { get { return Blank(); } }
        internal static Bitmap button_quzireport_enabled { get { return Blank(); } }
        internal static Bitmap button_quzireport_move { get { return Blank(); } }
        internal static Bitmap exercises { get { return Blank(); } }
        internal static Bitmap exercises_down { get { return Blank(); } }
        internal static Bitmap exercises_move { get { return Blank(); } }
        /// <summary>
        /// The long icon names are kept as identifiers as they stand. Like the others, they return
        /// the 32-by-32 Gainsboro square regardless of the size the name suggests.
        /// </summary>
        internal static Bitmap goog_bullet_info_d_o_24px_524592_easyicon_net { get { return Blank(); } }
        /// <summary>
        /// loading and wait are single-frame bitmaps, so ImageAnimator finds nothing to animate
        /// when a picture box shows them.
        /// </summary>
        internal static Bitmap loading { get { return Blank(); } }
        internal static Bitmap login_check { get { return Blank(); } }
        internal static Bitmap login_checked { get { return Blank(); } }
        internal static Bitmap login_text { get { return Blank(); } }
        internal static Bitmap login_text_f { get { return Blank(); } }
        internal static Bitmap logo { get { return Blank(); } }
        internal static Bitmap picbox_next { get { return Blank(); } }
        internal static Bitmap picbox_next1 { get { return Blank(); } }
        internal static Bitmap picbox_next2 { get { return Blank(); } }
        internal static Bitmap picbox_next_down { get { return Blank(); } }
        internal static Bitmap picbox_prev { get { return Blank(); } }
        internal static Bitmap picbox_prev1 { get { return Blank(); } }
        internal static Bitmap picbox_prev2 { get { return Blank(); } }
        internal static Bitmap picbox_prev_down { get { return Blank(); } }
        internal static Bitmap sign_disable { get { return Blank(); } }
        internal static Bitmap tasktype_screen { get { return Blank(); } }
        internal static Bitmap teachwindowico { get { return Blank(); } }
        internal static Bitmap top_line1 { get { return Blank(); } }
        internal static Bitmap user_15_694822888283px_1191636_easyicon_net { get { return Blank(); } }
        internal static Bitmap wait { get { return Blank(); } }
        internal static Bitmap xiaoyu { get { return Blank(); } }
    }
}
