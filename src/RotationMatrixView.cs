/*
 * Draws two sets of coordinate axes from the control's center as a user control. The red, green
 * and blue lines are the unit axes transformed by View. The orange, lime and sky-blue lines,
 * labeled x', y' and z', are the same axes transformed by View times Rotation. Setting either
 * property recomputes the cached product and forces a repaint through Refresh.
 */
using OpenTK;
using System;
using System.Windows.Forms;

namespace MatrixGenerator
{
    public class RotationMatrixView : UserControl
    {
        private OpenTK.Matrix3 rot = OpenTK.Matrix3.Identity;
        private OpenTK.Matrix3 view = OpenTK.Matrix3.Identity;
        private OpenTK.Matrix3 rotatedView = OpenTK.Matrix3.Identity;
        /// <summary>
        /// Fraction of the control's half-width and half-height that a unit-length axis reaches on
        /// screen.
        /// </summary>
        private float scale = 0.8f;
        private float rotatedAxisScale = 1f;
        private float labelScale = 1.2f;
        /// <summary>
        /// Pixel shift added to each label point; DrawString treats that point as the text's
        /// top-left corner.
        /// </summary>
        private System.Drawing.Point offset = new System.Drawing.Point(-4, -8);
        public RotationMatrixView()
        {
        }

        public OpenTK.Matrix3 Rotation
        {
            get
            {
                return this.rot;
            }
            set
            {
                this.rot = value;
                // rotatedView caches view * rot for OnPaint; both setters must recompute it, or the
                // rotated axes are drawn with a stale matrix.
                this.rotatedView = this.view * this.rot;
                this.Refresh();
            }
        }

        public OpenTK.Matrix3 View
        {
            get
            {
                return this.view;
            }
            set
            {
                this.view = value;
                this.rotatedView = this.view * this.rot;
                this.Refresh();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            OpenTK.Vector3 vector1 = OpenTK.Vector3.UnitX;
            OpenTK.Vector3 vector2 = OpenTK.Vector3.UnitY;
            OpenTK.Vector3 vector3 = OpenTK.Vector3.UnitZ;
            // View-only axes; since Multiply returns the matrix column selected by a unit vector,
            // v1 is View's first column.
            OpenTK.Vector3 v1 = Multiply(this.view, vector1);
            OpenTK.Vector3 v2 = Multiply(this.view, vector2);
            OpenTK.Vector3 v3 = Multiply(this.view, vector3);
            OpenTK.Vector3 v12 = Multiply(rotatedView, vector1) * rotatedAxisScale;
            OpenTK.Vector3 v22 = Multiply(rotatedView, vector2) * rotatedAxisScale;
            OpenTK.Vector3 v32 = Multiply(rotatedView, vector3) * rotatedAxisScale;
            // Every line starts at the center, matching the origin that project maps a zero vector
            // to.
            System.Drawing.Point p0 = new System.Drawing.Point(this.Width / 2, this.Height / 2);
            e.Graphics.DrawLine(System.Drawing.Pens.Red, p0, project(v1));
            e.Graphics.DrawLine(System.Drawing.Pens.Green, p0, project(v2));
            e.Graphics.DrawLine(System.Drawing.Pens.Blue, p0, project(v3));
            e.Graphics.DrawLine(System.Drawing.Pens.Orange, p0, project(v12));
            e.Graphics.DrawLine(System.Drawing.Pens.Lime, p0, project(v22));
            e.Graphics.DrawLine(System.Drawing.Pens.SkyBlue, p0, project(v32));
            // Labels sit 1.2 times farther out than the axis tips so the text does not cover the
            // line ends.
            var p12 = project(v12 * labelScale);
            var p22 = project(v22 * labelScale);
            var p32 = project(v32 * labelScale);
            p12 = new System.Drawing.Point(p12.X + offset.X, p12.Y + offset.Y);
            p22 = new System.Drawing.Point(p22.X + offset.X, p22.Y + offset.Y);
            p32 = new System.Drawing.Point(p32.X + offset.X, p32.Y + offset.Y);

            e.Graphics.DrawString("x'", System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.Orange, p12);
            e.Graphics.DrawString("y'", System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.Lime, p22);
            e.Graphics.DrawString("z'", System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.SkyBlue, p32);
        }

        /// <summary>
        /// Orthographic projection that drops Z and does not flip Y, so positive Y points down on
        /// screen. For example, with a 200x100 control, (1,0,z) maps to X = 1*100*0.8+100 = 180 and
        /// Y = 50.
        /// </summary>
        private System.Drawing.Point project(Vector3 v)
        {
            return new System.Drawing.Point(Convert.ToInt32(v.X * this.Width / 2f * this.scale) + this.Width / 2, Convert.ToInt32(v.Y * this.Height / 2f * this.scale) + this.Height / 2);
        }

        /// <summary>
        /// Treats the vector as a column vector, returning Column0*x + Column1*y + Column2*z.
        /// </summary>
        public static OpenTK.Vector3 Multiply(OpenTK.Matrix3 matrix, OpenTK.Vector3 vector3)
        {
            return new OpenTK.Vector3(vector3.X * matrix.Column0.X + vector3.Y * matrix.Column1.X + vector3.Z * matrix.Column2.X,
                vector3.X * matrix.Column0.Y + vector3.Y * matrix.Column1.Y + vector3.Z * matrix.Column2.Y,
                vector3.X * matrix.Column0.Z + vector3.Y * matrix.Column1.Z + vector3.Z * matrix.Column2.Z);
        }
    }
}
