using OpenTK;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MatrixGenerator
{
    static class Program
    {
        // Usage: Example.exe X Y Z, the rotation's angles in degrees about the X, Y and Z axes.
        [STAThread]
        static void Main(string[] args)
        {
            Func<int, float> angle = i => MathHelper.DegreesToRadians(float.Parse(args[i], CultureInfo.InvariantCulture));
            var view = new RotationMatrixView { Dock = DockStyle.Fill };
            // An oblique view, so that the reference z axis shows as well as x and y.
            view.View = Matrix3.CreateRotationX(MathHelper.DegreesToRadians(20)) * Matrix3.CreateRotationY(MathHelper.DegreesToRadians(-30));
            view.Rotation = Matrix3.CreateRotationX(angle(0)) * Matrix3.CreateRotationY(angle(1)) * Matrix3.CreateRotationZ(angle(2));
            var form = new Form { Text = "RotationMatrixView", ClientSize = new System.Drawing.Size(400, 400) };
            form.Controls.Add(view);
            Application.Run(form);
        }
    }
}
