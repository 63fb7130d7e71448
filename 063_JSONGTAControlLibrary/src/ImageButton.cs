/*
 * Button whose image follows its state. NormalIcon, HoverIcon and PressedIcon are inputs, and one
 * callback recomputes the read-only CurrentIcon whenever any of them changes, or IsMouseOver or
 * IsPressed changes. The callback is hooked to the inherited state properties in the static
 * constructor. Outside code can only read CurrentIcon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 图片按钮：按常态、悬停、按下三种状态显示不同图片；未给图片也无内容时显示删除用的叉号。
    /// </summary>
    public class ImageButton : Button
    {
        public static readonly DependencyProperty NormalIconProperty =
            DependencyProperty.Register("NormalIcon", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null, OnIconStateChanged));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null, OnIconStateChanged));

        public static readonly DependencyProperty PressedIconProperty =
            DependencyProperty.Register("PressedIcon", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null, OnIconStateChanged));

        /// <summary>
        /// Only this private key can write CurrentIcon. Other code reads it through
        /// CurrentIconProperty but cannot set it.
        /// </summary>
        private static readonly DependencyPropertyKey CurrentIconPropertyKey =
            DependencyProperty.RegisterReadOnly("CurrentIcon", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentIconProperty = CurrentIconPropertyKey.DependencyProperty;

        static ImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
            // Overriding the metadata of the inherited IsMouseOver and IsPressed adds
            // OnIconStateChanged as a change callback for this type only, so hover and press
            // transitions recompute CurrentIcon.
            IsMouseOverProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(false, OnIconStateChanged));
            IsPressedProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(false, OnIconStateChanged));
        }

        /// <summary>
        /// 常态图片
        /// </summary>
        public ImageSource NormalIcon
        {
            get { return (ImageSource)GetValue(NormalIconProperty); }
            set { SetValue(NormalIconProperty, value); }
        }

        /// <summary>
        /// 鼠标悬停时的图片，未设置时用常态图片
        /// </summary>
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// 按下时的图片，未设置时用悬停图片
        /// </summary>
        public ImageSource PressedIcon
        {
            get { return (ImageSource)GetValue(PressedIconProperty); }
            set { SetValue(PressedIconProperty, value); }
        }

        /// <summary>
        /// 按当前状态显示的图片
        /// </summary>
        public ImageSource CurrentIcon
        {
            get { return (ImageSource)GetValue(CurrentIconProperty); }
        }

        /// <summary>
        /// Always recomputes from all current values, not from e, so the order in which properties
        /// change does not affect the result.
        /// </summary>
        private static void OnIconStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (ImageButton)d;
            var icon = button.NormalIcon;
            // Pressed wins over hover, and hover wins over normal, with each falling back when its
            // image is null. Example: pressed while hovered, with PressedIcon null and HoverIcon
            // set, gives HoverIcon. If both are null, it gives NormalIcon. Pressed without hover
            // and with no PressedIcon also gives NormalIcon.
            if (button.IsMouseOver && button.HoverIcon != null)
                icon = button.HoverIcon;
            if (button.IsPressed && button.PressedIcon != null)
                icon = button.PressedIcon;
            button.SetValue(CurrentIconPropertyKey, icon);
        }
    }
}
