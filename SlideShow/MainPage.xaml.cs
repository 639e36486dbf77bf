/*
 * Builds the slideshow once the page has loaded: it reads the query-string values url1 to url10
 * through the HTML Bridge, wraps each in a 400x300 Image, hands the images to a Carousel placed on
 * the LayoutRoot canvas, and shows the page address in slideURL. Separately, the button switches
 * the host between full-screen and normal size and resizes the canvas to match. Both handlers are
 * wired after InitializeComponent, because that call is what assigns the named elements such as
 * btn_FullScreen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;


namespace SlideShow
{
    public partial class MainPage : UserControl
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Register an event handler Page_Loaded 
            this.Loaded += new RoutedEventHandler(Page_Loaded);

            // register for full resolution and clicking on the button
            btn_FullScreen.Click += new RoutedEventHandler(btn_FullScreen_Click);


        }
        private void btn_FullScreen_Click(object sender, RoutedEventArgs e)
        {
            // The current full-screen flag decides which way to switch, so each click flips the
            // flag, the button label and the canvas size together; 800x600 is the canvas size
            // declared in the XAML.
            if (Application.Current.Host.Content.IsFullScreen == true)
            {
                Application.Current.Host.Content.IsFullScreen = false;
                btn_FullScreen.Content = "Maximize";
                LayoutRoot.Width = 800;
                LayoutRoot.Height = 600;
            }
            else
            {
                Application.Current.Host.Content.IsFullScreen = true;
                btn_FullScreen.Content = "Minimize";
                LayoutRoot.Width = 1024;
                LayoutRoot.Height = 768;
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Get image urls from the querystring
            List<string> imageUrls = new List<string>();
            // The counter runs from 1 to 10 inclusive, so the keys read are url1 through url10.
            for (int i = 1; i <= 10; i++)  // restricted to  10 by the HTML page
            {
                try
                {
                    // If the lookup throws, for example for an absent key, Add is never called and
                    // the empty catch skips that number, so only the values that were found reach
                    // the carousel.
                    imageUrls.Add(HtmlPage.Document.QueryString["url" + i]);

                }

                catch (Exception)
                {
                    // this ignores
                }

            }


            // create the carousel
            Carousel carousel = new Carousel();

            // the images to show in the carousel
            List<Image> ItemsImages = new List<Image>();

            // create new images at runtime and specify their source file location
            foreach (var url in imageUrls)
            {
                Image Imagex = new Image();                
                // RelativeOrAbsolute accepts both relative and absolute addresses; the fixed
                // 400x300 size with Fill stretches any picture of a different aspect ratio.
                Imagex.Source = new BitmapImage(new Uri(url, UriKind.RelativeOrAbsolute));
                Imagex.Stretch = System.Windows.Media.Stretch.Fill;
                Imagex.Width = 400;
                Imagex.Height = 300;
                ItemsImages.Add(Imagex);
            }
            
            


            // Add images to carousel
            foreach (Image image in ItemsImages)
            {
                carousel.CreateItem(image, "");
            }

            // Add carousel to layout panel
            LayoutRoot.Children.Add(carousel);

                        // Display the URI in the text box slideURL
            slideURL.Text = HtmlPage.Document.DocumentUri.ToString(); 


        }
    }
}
