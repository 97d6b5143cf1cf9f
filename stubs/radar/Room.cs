// Part of the stand-in network scanners (no real device): the simulated room that both stand-ins measure.
using System;

namespace RadarStub
{
    /// <summary>Walls of an 8 m x 6.5 m rectangle around the scanner, and a post (radius 0.3 m) circling in front of it.</summary>
    public static class Room
    {
        /// <summary>Range in mm at angle deg (0 = ahead, +x) in frame f; post tells whether the ray hit the post.</summary>
        public static int Range(int f, double deg, out bool post)
        {
            double a = deg * Math.PI / 180, dx = Math.Cos(a), dy = Math.Sin(a), t = double.MaxValue;
            if (dx > 1e-9) t = Math.Min(t, 5 / dx);
            if (dx < -1e-9) t = Math.Min(t, -3 / dx);
            if (dy > 1e-9) t = Math.Min(t, 4 / dy);
            if (dy < -1e-9) t = Math.Min(t, -2.5 / dy);
            double cx = 2 + Math.Cos(f * 0.1), cy = Math.Sin(f * 0.1), b = dx * cx + dy * cy;
            double disc = b * b - (cx * cx + cy * cy - 0.09);
            post = b > 0 && disc >= 0 && b - Math.Sqrt(disc) < t;
            if (post) t = b - Math.Sqrt(disc);
            return (int)Math.Round(t * 1000);
        }

        /// <summary>One scan of n points spread over 270 degrees (-135 to +135): ranges in mm, or raw intensities (post 8000, wall 2000).</summary>
        public static int[] Scan(int f, int n, bool intensity)
        {
            var r = new int[n];
            for (int i = 0; i < n; i++)
            {
                bool post;
                int d = Range(f, -135 + 270.0 * i / (n - 1), out post);
                r[i] = intensity ? (post ? 8000 : 2000) : d;
            }
            return r;
        }
    }
}
