// Stand-in for the Xamarin.Forms.Labs library: ExtendedScrollView, a ScrollView that exposes its scroll position.
namespace Xamarin.Forms.Labs.Controls
{
    public class ExtendedScrollView : ScrollView
    {
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(Point), typeof(ExtendedScrollView), Point.Zero);

        public ExtendedScrollView()
        {
            Scrolled += (sender, e) => Position = new Point(e.ScrollX, e.ScrollY);
        }

        public Point Position
        {
            get { return (Point)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }
    }
}
