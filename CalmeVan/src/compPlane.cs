/*
 * Builds a weighted least-squares fit of a plane z = ax*x + ay*y + a0. Callers feed points into
 * running sums with add, or merge another accumulator's sums. calcE then solves the 3x3 normal
 * equations by Cramer's rule. init zeroes the sums so one instance can be reused for a new fit.
 */
using System;

namespace CalmeVan
{
    class compPlane
    {
        private double xx, yy, xy, x1, y1;
        private double zx, zy, z1, ll;
        public void init()
        {
            xx = 0.0;
            yy = 0.0;
            xy = 0.0;
            x1 = 0.0;
            y1 = 0.0;

            zx = 0.0;
            zy = 0.0;
            z1 = 0.0;
            ll = 0.0;
        }

        public void add(double x, double y, double z, double g = 1.0)
        {
            xx = xx + x * x * g;
            yy = yy + y * y * g;
            xy = xy + x * y * g;
            x1 = x1 + x * g;
            y1 = y1 + y * g;

            zx = zx + z * x * g;
            zy = zy + z * y * g;
            z1 = z1 + z * g;
            ll = ll + g;
        }

        /// <summary>
        /// Merging an accumulator scales all of its sums by g, so the result equals adding each of
        /// its points with weight g times that point's original weight.
        /// </summary>
        public void add(compPlane p, double g = 1.0)
        {
            xx = xx + p.xx * g;
            yy = yy + p.yy * g;
            xy = xy + p.xy * g;
            x1 = x1 + p.x1 * g;
            y1 = y1 + p.y1 * g;

            zx = zx + p.zx * g;
            zy = zy + p.zy * g;
            z1 = z1 + p.z1 * g;
            ll = ll + p.ll * g;
        }

        /// <summary>
        /// A return of 0 means the system was singular, for example fewer than three points or all
        /// points collinear; in that case ax, ay and a0 keep their previous values.
        /// </summary>
        public double calcE(ref double ax, ref double ay, ref double a0)
        {

            double a;

            a = xx * yy * ll + 2 * xy * y1 * x1 - x1 * x1 * yy - y1 * y1 * xx - xy * xy * ll;

            if (a == 0)
            {
                return 0.0;
            }


            // Example: the points (0,0,1), (1,0,3) and (0,1,2) give determinant 1 and ax=2, ay=1,
            // a0=1, which is the plane z = 2x + y + 1.
            ax = ((yy * ll - y1 * y1) * zx + (x1 * y1 - xy * ll) * zy + (xy * y1 - x1 * yy) * z1) / a;
            ay = ((x1 * y1 - xy * ll) * zx + (xx * ll - x1 * x1) * zy + (xy * x1 - xx * y1) * z1) / a;
            a0 = ((xy * y1 - x1 * yy) * zx + (xy * x1 - xx * y1) * zy + (xx * yy - xy * xy) * z1) / a;

            return Math.Abs(a);
        }
    }
}
