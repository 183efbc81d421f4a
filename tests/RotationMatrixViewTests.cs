using OpenTK;
using System.Drawing;
using Xunit;

namespace MatrixGenerator.Tests
{
    public class RotationMatrixViewTests
    {
        // An oblique view: x goes right, y up the screen, z down and to the left.
        static readonly Matrix3 View = new Matrix3(1, 0, -0.5f, 0, -1, 0.5f, 0, 0, 1);
        // A half turn about (1, -1, 0): x to -y, y to -x, z to -z, so no rotated axis covers a
        // reference axis in View.
        static readonly Matrix3 Rotation = new Matrix3(0, -1, 0, -1, 0, 0, 0, 0, -1);

        // A 200 x 100 control maps (X, Y) to (100 + 80 X, 50 + 40 Y); each point below is the
        // middle of an axis.
        static Bitmap Render(RotationMatrixView view)
        {
            var bitmap = new Bitmap(view.Width, view.Height);
            view.DrawToBitmap(bitmap, new Rectangle(0, 0, view.Width, view.Height));
            return bitmap;
        }

        static void AssertColour(Color expected, Bitmap bitmap, int x, int y)
        {
            Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void RotationDrawsTheRotatedFrameThroughTheView()
        {
            var view = new RotationMatrixView { Width = 200, Height = 100 };
            view.View = View;
            view.Rotation = Rotation;
            using (var bitmap = Render(view))
            {
                AssertColour(Color.Orange, bitmap, 100, 70); // x' = (0, 1, 0)
                AssertColour(Color.Lime, bitmap, 60, 50); // y' = (-1, 0, 0)
                AssertColour(Color.SkyBlue, bitmap, 120, 40); // z' = (0.5, -0.5, 0)
            }
        }

        [Fact]
        public void ViewRedrawsBothFrames()
        {
            var view = new RotationMatrixView { Width = 200, Height = 100 };
            view.Rotation = Rotation;
            view.View = View;
            using (var bitmap = Render(view))
            {
                AssertColour(Color.Red, bitmap, 140, 50); // x = (1, 0, 0)
                AssertColour(Color.Green, bitmap, 100, 30); // y = (0, -1, 0)
                AssertColour(Color.Blue, bitmap, 80, 60); // z = (-0.5, 0.5, 0)
                AssertColour(Color.Orange, bitmap, 100, 70); // x' = (0, 1, 0)
            }
        }

        [Fact]
        public void MultiplyTreatsTheVectorAsAColumn()
        {
            var matrix = new Matrix3(1, 2, 3, 4, 5, 6, 7, 8, 10);
            var product = RotationMatrixView.Multiply(matrix, new Vector3(1, -2, 3));
            Assert.Equal(new Vector3(6, 12, 21), product);
        }
    }
}
