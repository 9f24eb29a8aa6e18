using System;
namespace ElroBex.Geom
{
    /// <summary>
    /// A 4x4 transform for row vectors: p' = p * M, with the translation in the fourth row.
    /// A * B applies A first; Translate, RotX/Y/Z and Scale change this matrix in place and act
    /// after what it already does. Angles are in radians.
    /// </summary>
    [Serializable]
    public class Matrix4x4F
    {
        private readonly double[] m = new double[16];

        /// <summary>The identity.</summary>
        public Matrix4x4F()
        {
            m[0] = m[5] = m[10] = m[15] = 1.0;
        }

        public Matrix4x4F(Matrix4x4F source)
        {
            Array.Copy(source.m, m, 16);
        }

        public Matrix4x4F(double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24, double m31, double m32, double m33, double m34, double m41, double m42, double m43, double m44)
        {
            m[0] = m11; m[1] = m12; m[2] = m13; m[3] = m14;
            m[4] = m21; m[5] = m22; m[6] = m23; m[7] = m24;
            m[8] = m31; m[9] = m32; m[10] = m33; m[11] = m34;
            m[12] = m41; m[13] = m42; m[14] = m43; m[15] = m44;
        }

        /// <summary>A new identity matrix on every call, so callers may change it.</summary>
        public static Matrix4x4F Identity
        {
            get { return new Matrix4x4F(); }
        }

        /// <summary>The sixteen values row by row; the drawing file stores the matrix through it.</summary>
        public double[] Values
        {
            get { return (double[])m.Clone(); }
            set { Array.Copy(value, m, 16); }
        }

        public bool IsIdentity()
        {
            return Match(this, Identity);
        }

        public static bool Match(Matrix4x4F a, Matrix4x4F b)
        {
            for (int i = 0; i < 16; i++)
            {
                if (Math.Abs(a.m[i] - b.m[i]) > 1E-9)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The inverse; this matrix is left unchanged. A singular matrix throws.</summary>
        public Matrix4x4F Invert()
        {
            double[] a = (double[])m.Clone();
            Matrix4x4F result = new Matrix4x4F();
            double[] r = result.m;
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                {
                    if (Math.Abs(a[row * 4 + col]) > Math.Abs(a[pivot * 4 + col]))
                    {
                        pivot = row;
                    }
                }
                if (a[pivot * 4 + col] == 0.0)
                {
                    throw new InvalidOperationException("The matrix has no inverse");
                }
                for (int k = 0; k < 4; k++)
                {
                    Swap(a, pivot * 4 + k, col * 4 + k);
                    Swap(r, pivot * 4 + k, col * 4 + k);
                }
                double scale = 1.0 / a[col * 4 + col];
                for (int k = 0; k < 4; k++)
                {
                    a[col * 4 + k] *= scale;
                    r[col * 4 + k] *= scale;
                }
                for (int row = 0; row < 4; row++)
                {
                    double f = a[row * 4 + col];
                    if (row == col || f == 0.0)
                    {
                        continue;
                    }
                    for (int k = 0; k < 4; k++)
                    {
                        a[row * 4 + k] -= f * a[col * 4 + k];
                        r[row * 4 + k] -= f * r[col * 4 + k];
                    }
                }
            }
            return result;
        }

        private static void Swap(double[] a, int i, int j)
        {
            double t = a[i];
            a[i] = a[j];
            a[j] = t;
        }

        public void Translate(double dx, double dy, double dz)
        {
            Apply(new Matrix4x4F(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, dx, dy, dz, 1));
        }

        public void RotX(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Apply(new Matrix4x4F(1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1));
        }

        public void RotY(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Apply(new Matrix4x4F(c, 0, -s, 0, 0, 1, 0, 0, s, 0, c, 0, 0, 0, 0, 1));
        }

        public void RotZ(double angle)
        {
            Apply(RotationZ(angle));
        }

        public void Scale(double sx, double sy, double sz)
        {
            Apply(new Matrix4x4F(sx, 0, 0, 0, 0, sy, 0, 0, 0, 0, sz, 0, 0, 0, 0, 1));
        }

        /// <summary>A counter-clockwise rotation about Z.</summary>
        public static Matrix4x4F RotationZ(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Matrix4x4F(c, s, 0, 0, -s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        public static Matrix4x4F ScaleMatrix(double scale)
        {
            return new Matrix4x4F(scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, 1);
        }

        private void Apply(Matrix4x4F after)
        {
            Array.Copy((this * after).m, m, 16);
        }

        public static Matrix4x4F operator *(Matrix4x4F a, Matrix4x4F b)
        {
            Matrix4x4F result = new Matrix4x4F();
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    double sum = 0.0;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += a.m[row * 4 + k] * b.m[k * 4 + col];
                    }
                    result.m[row * 4 + col] = sum;
                }
            }
            return result;
        }

        /// <summary>The point as a row vector (x, y, z, 1) times this matrix.</summary>
        internal Point3F Transform(Point3F p)
        {
            double x = p.X * m[0] + p.Y * m[4] + p.Z * m[8] + m[12];
            double y = p.X * m[1] + p.Y * m[5] + p.Z * m[9] + m[13];
            double z = p.X * m[2] + p.Y * m[6] + p.Z * m[10] + m[14];
            double w = p.X * m[3] + p.Y * m[7] + p.Z * m[11] + m[15];
            if (w != 1.0 && w != 0.0)
            {
                return new Point3F(x / w, y / w, z / w);
            }
            return new Point3F(x, y, z);
        }
    }
}
