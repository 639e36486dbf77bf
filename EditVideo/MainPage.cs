/*
 * Plays a video whose address is read from the hosting web page, and offers play, pause, stop,
 * full-screen and snapshot controls. The constructor loads the markup, which fills the control
 * fields, and only then attaches the click and Loaded handlers. Loading the page sets the video
 * source. Playback buttons go straight to the shared media element. Capture renders that element's
 * current picture into a new thumbnail.
 */
namespace EditVideo {
    public class MainPage : System.Windows.Controls.UserControl {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.MediaElement my_Video;
        internal System.Windows.Controls.Button btn_Play;
        internal System.Windows.Controls.Button btn_Pause;
        internal System.Windows.Controls.Button btn_stop;
        internal System.Windows.Controls.Button btn_capture;
        internal System.Windows.Controls.Button btn_fullScreen;
        internal System.Windows.Controls.StackPanel stack_SnapShot;
        private bool _contentLoaded;
        public MainPage() {
            InitializeComponent();
            // Each handler uses a field set by InitializeComponent, so this wiring has to come
            // after that call.
            this.Loaded += new System.Windows.RoutedEventHandler(this.MainPage_Loaded);
            this.btn_Play.Click += new System.Windows.RoutedEventHandler(this.btn_Play_Click);
            this.btn_Pause.Click += new System.Windows.RoutedEventHandler(this.btn_Pause_Click);
            this.btn_stop.Click += new System.Windows.RoutedEventHandler(this.btn_stop_Click);
            this.btn_capture.Click += new System.Windows.RoutedEventHandler(this.btn_capture_Click);
            this.btn_fullScreen.Click += new System.Windows.RoutedEventHandler(this.btn_fullScreen_Click);
        }
        private void btn_fullScreen_Click(object sender, System.Windows.RoutedEventArgs e) {
            // The host's own full-screen flag is the only state, and the button label is switched
            // along with it.
            if (!System.Windows.Application.Current.Host.Content.IsFullScreen) {
                System.Windows.Application.Current.Host.Content.IsFullScreen = true;
                btn_fullScreen.Content = "Exit Full Screen";
            }
            else {
                System.Windows.Application.Current.Host.Content.IsFullScreen = false;
                btn_fullScreen.Content = "Full Screen";
            }
        }
        private void btn_capture_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Renders the media element as it looks now, with no transform, into a new bitmap.
            System.Windows.Media.Imaging.WriteableBitmap Capture = new System.Windows.Media.Imaging.WriteableBitmap(my_Video, null);
            System.Windows.Controls.Image img = new System.Windows.Controls.Image();
            img.Source = Capture;
            img.Width = 200;
            img.Height = 200;
            // Every click adds another 200 by 200 image, so the strip grows by one thumbnail per
            // capture.
            stack_SnapShot.Children.Add(img);
        }
        private void btn_stop_Click(object sender, System.Windows.RoutedEventArgs e) {
            my_Video.Stop();
        }
        private void btn_Pause_Click(object sender, System.Windows.RoutedEventArgs e) {
            my_Video.Pause();
        }
        private void btn_Play_Click(object sender, System.Windows.RoutedEventArgs e) {
            my_Video.Play();
        }
        private void MainPage_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            // The address is the inner HTML of the page element with id HiddenVideoUrl.
            System.Windows.Browser.HtmlElement Elem = System.Windows.Browser.HtmlPage.Document.GetElementById("HiddenVideoUrl");
            string URL = Elem.GetProperty("innerHTML").ToString();
            // The one-argument Uri constructor needs an absolute address and throws on a relative
            // one.
            my_Video.Source = new System.Uri(URL);
        }
        /// <summary>
        /// The _contentLoaded flag makes later calls do nothing, so the markup is loaded and the
        /// named controls are looked up only once.
        /// </summary>
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/EditVideo;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.my_Video = ((System.Windows.Controls.MediaElement)(this.FindName("my_Video")));
            this.btn_Play = ((System.Windows.Controls.Button)(this.FindName("btn_Play")));
            this.btn_Pause = ((System.Windows.Controls.Button)(this.FindName("btn_Pause")));
            this.btn_stop = ((System.Windows.Controls.Button)(this.FindName("btn_stop")));
            this.btn_capture = ((System.Windows.Controls.Button)(this.FindName("btn_capture")));
            this.btn_fullScreen = ((System.Windows.Controls.Button)(this.FindName("btn_fullScreen")));
            this.stack_SnapShot = ((System.Windows.Controls.StackPanel)(this.FindName("stack_SnapShot")));
        }
    }
}
