using System;

namespace SgEngine
{
    /// <summary>
    /// The plain structural rules the search checks a design by, in N and mm. Each check gives a
    /// utilisation: 1 or less passes.
    /// </summary>
    internal static class SgStatics
    {
        public const double E = 210000.0;               // steel, N/mm2
        public const double ConcreteWeight = 25e-6;     // N/mm3
        public const double AddedDeadLoad = 1.5e-3;     // finishes and services, N/mm2 (1.5 kN/m2)
        public const double LiveLoad = 3.0e-3;          // offices, N/mm2 (3.0 kN/m2)
        public const double Gravity = 9.81;             // N per kg
        public const double ReinforcementRate = 40e-9;  // mesh, kg per mm3 of concrete (40 kg/m3)
        public const double SlabSlenderness = 35.0;     // a composite slab spans at most 35 x its depth
        public const double DeflectionLimit = 300.0;    // span / 300 under the characteristic load
        public const double GammaG = 1.35, GammaQ = 1.5;

        public static double Area(ProfGeom p)
        {
            return 2 * p.b * p.tf + (p.h - 2 * p.tf) * p.tw;
        }

        public static double Iy(ProfGeom p)
        {
            return (p.b * Math.Pow(p.h, 3) - (p.b - p.tw) * Math.Pow(p.h - 2 * p.tf, 3)) / 12;
        }

        public static double Iz(ProfGeom p)
        {
            return (2 * p.tf * Math.Pow(p.b, 3) + (p.h - 2 * p.tf) * Math.Pow(p.tw, 3)) / 12;
        }

        public static double Wpl(ProfGeom p)
        {
            return p.b * p.tf * (p.h - p.tf) + p.tw * (p.h - 2 * p.tf) * (p.h - 2 * p.tf) / 4;
        }

        /// <summary>
        /// Moments over the inner supports of a continuous beam under a uniform load w, from the
        /// three-moment equation with simply supported ends (hogging negative).
        /// </summary>
        public static double[] SupportMoments(double[] spans, double w)
        {
            int n = spans.Length;
            double[] m = new double[n + 1];
            if (n < 2) return m;
            // Tridiagonal system for M1..M(n-1), solved by forward elimination.
            double[] diag = new double[n], rhs = new double[n];
            for (int i = 1; i < n; i++)
            {
                diag[i] = 2 * (spans[i - 1] + spans[i]);
                rhs[i] = -w * (Math.Pow(spans[i - 1], 3) + Math.Pow(spans[i], 3)) / 4;
                if (i > 1)
                {
                    double f = spans[i - 1] / diag[i - 1];
                    diag[i] -= f * spans[i - 1];
                    rhs[i] -= f * rhs[i - 1];
                }
            }
            for (int i = n - 1; i >= 1; i--)
                m[i] = (rhs[i] - (i < n - 1 ? spans[i] * m[i + 1] : 0)) / diag[i];
            return m;
        }

        /// <summary>
        /// The largest sagging moment in any span: M(x) = Ma (1 - x/L) + Mb x/L + w x (L - x) / 2
        /// at its stationary point.
        /// </summary>
        public static double MaxSpanMoment(double[] spans, double w)
        {
            double[] m = SupportMoments(spans, w);
            double max = 0;
            for (int i = 0; i < spans.Length; i++)
            {
                double l = spans[i];
                double x = Math.Min(l, Math.Max(0, l / 2 + (m[i + 1] - m[i]) / (w * l)));
                max = Math.Max(max, m[i] * (1 - x / l) + m[i + 1] * x / l + w * x * (l - x) / 2);
            }
            return max;
        }

        /// <summary>
        /// The design moment of a continuous beam: the larger of its span and support moments.
        /// </summary>
        public static double MaxMoment(double[] spans, double w)
        {
            double max = MaxSpanMoment(spans, w);
            foreach (double m in SupportMoments(spans, w))
                max = Math.Max(max, -m);
            return max;
        }

        public static double Bending(ProfGeom p, double fy, double m)
        {
            return m / (Wpl(p) * fy);
        }

        /// <summary>
        /// Deflection of a simply supported span under wk against span / 300; for a continuous
        /// beam this is taken on its longest span, on the safe side.
        /// </summary>
        public static double Deflection(ProfGeom p, double wk, double l)
        {
            return 5 * wk * Math.Pow(l, 4) / (384 * E * Iy(p)) / (l / DeflectionLimit);
        }

        /// <summary>
        /// Flexural buckling about the weak axis over the length lcr, with the imperfection factor
        /// of the section's buckling curve.
        /// </summary>
        public static double Buckling(ProfGeom p, double fy, double n, double lcr)
        {
            double lambda = lcr / Math.Sqrt(Iz(p) / Area(p)) / (Math.PI * Math.Sqrt(E / fy));
            double phi = 0.5 * (1 + Module1.GetShearFactorSingle(p.h, p.b, fy) * (lambda - 0.2) + lambda * lambda);
            double chi = Math.Min(1.0, 1 / (phi + Math.Sqrt(phi * phi - lambda * lambda)));
            return n / (chi * Area(p) * fy);
        }
    }
}
