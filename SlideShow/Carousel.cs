/*
 * A canvas that shows its items on an ellipse and keeps them turning: on every frame each item
 * moves a little further round, and the nearer an item is, the larger, brighter and more in front
 * it is drawn. With the default centre and radii, 400x300 items fit an 800x600 canvas.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SlideShow
{
    public class Carousel : Canvas
    {
        private readonly List<FrameworkElement> items = new List<FrameworkElement>();
        private double angle;

        public double CenterX = 400;
        public double CenterY = 260;
        public double RadiusX = 250;
        public double RadiusY = 60;
        /// <summary>Radians turned on each frame.</summary>
        public double Speed = 0.004;

        public Carousel()
        {
            Width = 800;
            Height = 600;
            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
        }

        /// <summary>Adds the image as a new item, with the title as its tooltip when there is one.</summary>
        public void CreateItem(Image image, string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                ToolTipService.SetToolTip(image, title);
            }
            items.Add(image);
            Children.Add(image);
            PlaceItems();
        }

        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            angle = (angle + Speed) % (2 * Math.PI);
            PlaceItems();
        }

        private void PlaceItems()
        {
            for (int i = 0; i < items.Count; i++)
            {
                FrameworkElement item = items[i];
                double a = angle + 2 * Math.PI * i / items.Count;
                // 0 at the back of the ellipse, 1 at the front.
                double nearness = (Math.Sin(a) + 1) / 2;
                double scale = 0.4 + 0.6 * nearness;
                item.RenderTransform = new ScaleTransform { ScaleX = scale, ScaleY = scale };
                Canvas.SetLeft(item, CenterX + RadiusX * Math.Cos(a) - item.Width * scale / 2);
                Canvas.SetTop(item, CenterY + RadiusY * Math.Sin(a) - item.Height * scale / 2);
                Canvas.SetZIndex(item, (int)(nearness * 1000));
                item.Opacity = 0.5 + 0.5 * nearness;
            }
        }
    }
}
