/*
 * Builds the editor page: it loads a picture either from a "picUrl" query-string value when the
 * page loads or from a file the user picks, then wires mouse and control events that change the
 * single `img` element in place. Dragging works through the shared `mouseDown` flag, which is set
 * on button down, read on move and cleared on button up, while the image holds mouse capture.
 * Sliders and the colour list write straight to `img` size, opacity and projection, or to the
 * `dropShadow` effect. Saving passes `can_image` to ImageExportLib, so what is exported is that
 * element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Media.Imaging;
using ImageExportLib;
using System.Windows.Browser;

namespace ImageEditor
{
    public partial class MainPage : UserControl
    {
        

        public MainPage()
        {
            InitializeComponent();

            // Most handlers are attached in the Loaded handler rather than here, so the slider and
            // drag events only start working once the page has loaded.
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
            btn_install.Click += new RoutedEventHandler(btn_install_Click);

            btn_browse.Click += new RoutedEventHandler(btn_browse_Click);

            btn_saveimg.Click += new RoutedEventHandler(btn_saveimg_Click);
        }

        private void btn_install_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any failure from the out-of-browser install request is shown to the user as its
                // message, not thrown.
                Application.Current.Install();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void btn_saveimg_Click(object sender, RoutedEventArgs e)
        {
            // The export library receives the `can_image` element and shows its own save dialog,
            // so the PNG holds whatever that element shows at the moment of the click.
            CanvasToPNG png = new CanvasToPNG();
            png.ShowSaveDialog(can_image);
        }

        private void btn_browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            // ShowDialog returns a nullable bool, so comparing with true skips both cancel (false)
            // and no result (null).
            if (openfile.ShowDialog() == true)
            {
                FileStream fileStream = openfile.File.OpenRead();
                BitmapImage cameraImage = new BitmapImage();
                cameraImage.SetSource(fileStream);
                fileStream.Close();

                img.Source = cameraImage;

                // The save option is only revealed after a local file is opened; a picture loaded
                // from picUrl leaves its visibility unchanged.
                list_saveimage.Visibility = System.Windows.Visibility.Visible;
                
            }
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            string imgurl = "";
            try {
                // If picUrl is absent the lookup throws, and if it is not a valid absolute URI the
                // Uri constructor throws; either way the catch leaves imgurl empty, so the browse
                // option stays.
                imgurl = HtmlPage.Document.QueryString["picUrl"];// optional parameter passed to iframe.                
                BitmapImage bi = new BitmapImage(new Uri(imgurl, UriKind.Absolute));
                img.Source = bi;

            } catch (Exception) { imgurl = ""; }

            // A non-empty picUrl means the picture comes from the page address, so the local
            // browse option is collapsed.
            if (imgurl.Length > 0)
            {
                list_browse.Visibility = System.Windows.Visibility.Collapsed;
            }

            img.MouseLeftButtonDown += new MouseButtonEventHandler(img_MouseLeftButtonDown);
            img.MouseLeftButtonUp += new MouseButtonEventHandler(img_MouseLeftButtonUp);
            img.MouseMove += new MouseEventHandler(img_MouseMove);

            slider_size.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_size_ValueChanged);
            sliderX.ValueChanged += new RoutedPropertyChangedEventHandler<double>(sliderX_ValueChanged);
            sliderY.ValueChanged += new RoutedPropertyChangedEventHandler<double>(sliderY_ValueChanged);
            sliderZ.ValueChanged += new RoutedPropertyChangedEventHandler<double>(sliderZ_ValueChanged);
            slider_opacity.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_opacity_ValueChanged);
            cbo_color.SelectionChanged += new SelectionChangedEventHandler(cbo_color_SelectionChanged);
            slider_shadowDepth.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_shadowDepth_ValueChanged);
            slider_blurRadius.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_blurRadius_ValueChanged);
            slider_Direction.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_Direction_ValueChanged);

            this.btn_fullscreen.Click += new RoutedEventHandler(btn_fullscreen_Click);

        }

        void btn_fullscreen_Click(object sender, RoutedEventArgs e)
        {
            // Toggles on the current host state and relabels the button to match; this runs inside
            // a click, which is the user-started action the platform needs before it allows full
            // screen.
            if (!Application.Current.Host.Content.IsFullScreen)
            {

                Application.Current.Host.Content.IsFullScreen = true;
                btn_fullscreen.Content = "Exit Full Screen";
            }
            else
            {
                Application.Current.Host.Content.IsFullScreen = false;
                btn_fullscreen.Content = "Full Screen";
            }
        }

        /// <summary>
        /// True only between left button down and up on the image; img_MouseMove moves the image
        /// only while it is set.
        /// </summary>
        private bool mouseDown = false;
        void slider_Direction_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The range is reset on every change, so the slider keeps -500 to 500 however the
            // markup sets it, and the value goes straight to the shadow direction.
            slider_Direction.Minimum = -500;
            slider_Direction.Maximum = 500;
            dropShadow.Direction = slider_Direction.Value;
        }

        void slider_blurRadius_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            slider_blurRadius.Minimum = 0;
            slider_blurRadius.Maximum = 500;
            dropShadow.BlurRadius = slider_blurRadius.Value;
        }

        void slider_shadowDepth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            slider_shadowDepth.Minimum = 0;
            slider_shadowDepth.Maximum = 500;
            dropShadow.ShadowDepth = slider_shadowDepth.Value;
        }

        /// <summary>
        /// Only indexes 0 to 4 change the colour; any other index, including -1 for no selection,
        /// leaves the shadow colour as it was.
        /// </summary>
        void cbo_color_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbo_color.SelectedIndex == 0)//红色
            {
                dropShadow.Color = Colors.Red;
            }
            if (cbo_color.SelectedIndex == 1)//橙色
            {
                dropShadow.Color = Colors.Orange;
            }
            if (cbo_color.SelectedIndex == 2)//黑色
            {
                dropShadow.Color = Colors.Black;
            }
            if (cbo_color.SelectedIndex == 3)//白色
            {
                dropShadow.Color = Colors.White;
            }
            if (cbo_color.SelectedIndex == 4)//蓝色
            {
                dropShadow.Color = Colors.Blue;
            }

        }

        void slider_opacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            slider_opacity.Minimum = 0;
            slider_opacity.Maximum = 1;
            // Opacity is limited to 0 (invisible) through 1 (fully opaque) by the range set just
            // above.
            img.Opacity = slider_opacity.Value;
        }

        void sliderZ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            sliderZ.Minimum = 0;
            sliderZ.Maximum = 500;
            // The image's projection is kept, so this rotation combines with the X and Y rotations
            // set by the other sliders; the same holds for the X and Y handlers.
            PlaneProjection Persp = img.Projection as PlaneProjection ?? new PlaneProjection();
            Persp.RotationZ = sliderZ.Value;
            img.Projection = Persp;
        }

        void sliderY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            sliderY.Minimum = 0;
            sliderY.Maximum = 500;
            PlaneProjection Persp = img.Projection as PlaneProjection ?? new PlaneProjection();
            Persp.RotationY = sliderY.Value;
            img.Projection = Persp;
        }

        void sliderX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            sliderX.Minimum = 0;
            sliderX.Maximum = 500;
            PlaneProjection Persp = img.Projection as PlaneProjection ?? new PlaneProjection();
            Persp.RotationX = sliderX.Value;
            img.Projection = Persp;
        }

        void slider_size_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            slider_size.Minimum = 100;
            slider_size.Maximum = 800;
            // Width and height both take the one slider value, so a value of 300 gives a 300 by
            // 300 box, between 100 and 800.
            this.img.Width = slider_size.Value;
            this.img.Height = slider_size.Value;
        }

        void img_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown == true)
            {
                Point mousePos = e.GetPosition(this);
                // Canvas Top and Left are set to the pointer position relative to the page, so the
                // image's top-left corner follows the pointer rather than keeping the offset where
                // it was grabbed.
                img.SetValue(Canvas.TopProperty, mousePos.Y);
                img.SetValue(Canvas.LeftProperty, mousePos.X);
            }
        }

        void img_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            mouseDown = false;
            img.ReleaseMouseCapture();
        }

        void img_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            mouseDown = true;
            // Capturing the mouse keeps move and button-up events coming to the image even when
            // the pointer leaves it during a fast drag.
            img.CaptureMouse();
        }
    }


}
