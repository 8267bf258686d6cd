/*
 * A mutable 3D point that serves as both a position and a direction, and converts to and from
 * Revit XYZ. The operators give vector addition, subtraction and scaling. Note that `*` between
 * two points returns the cosine of their angle, not a raw dot product. The parallel and
 * perpendicular tests use the same normalized dot. Static helpers rotate in the XY plane,
 * normalize, pick a horizontal perpendicular, and add points to an array only when IsSame finds no
 * point already within tolerance. The counter fields and NodeId are carried but not read here.
 */
using System;
using Autodesk .Revit.DB ;
namespace MyProjectInfo
{
    public class PlatePoint
    {
        public double x;
        public double y;
        public double z;
      
        /// <summary>
        /// The constructors and operators copy only x, y and z, so any derived point starts with
        /// these counters at 0 and NodeId at -1.
        /// </summary>
        public int BeamNum = 0;
        public int ColumnNum = 0;
        public int BraceNum = 0;
        public int WallNum = 0;
        public int WallBeamNum = 0;
       
        public int NodeId = -1;


        public PlatePoint()
        { }
        public PlatePoint(double x1, double y1, double z1)
        {
            this.x = x1;
            this.y = y1;
            this.z = z1;
        }

        public PlatePoint(Autodesk.Revit.DB.XYZ loc)
        {
            this.x = loc.X;
            this.y = loc.Y;
            this.z = loc.Z;
        }
        public PlatePoint(PlatePoint p1)
        {
            this.x = p1.x;
            this.y = p1.y;
            this.z = p1.z;
        }
        /// <summary>
        /// Builds a unit vector in the XY plane at the given angle in radians; for example,
        /// rotation = PI/2 gives roughly (0,1,0).
        /// </summary>
        public PlatePoint(double rotation)
        {
            this.x = ( Math.Cos(rotation));
            this.y = ( Math.Sin(rotation));


            this.z = 0;

        }

        /// <summary>
        /// A null operand acts as the zero vector and the other operand is returned itself, not a
        /// copy; two nulls give null.
        /// </summary>
        public static PlatePoint operator +(PlatePoint  p1, PlatePoint p2)
        {
            if (p1 == null)
            {
                return p2;
            }

            if (p2 == null)
            {
                return p1;
            }

            return new PlatePoint(p1.x + p2.x, p1.y + p2.y, p1.z + p2.z);
        }
        /// <summary>
        /// A null left side gives null, while a null right side returns p1 itself rather than a new
        /// point.
        /// </summary>
        public static PlatePoint operator -(PlatePoint p1, PlatePoint p2)
        {

            if (p1 == null)
            {
                return null;
            }

            if (p2 == null)
            {
                return p1;
            }

            return new PlatePoint(p1.x - p2.x, p1.y - p2.y, p1.z - p2.z);
        }

        /// <summary>
        /// Has no null check, and dividing by zero gives infinity or NaN components under IEEE
        /// rules.
        /// </summary>
        public static PlatePoint operator /(PlatePoint p1, double tempd)
        {
            return new PlatePoint(p1.x / tempd, p1.y / tempd, p1.z / tempd);
        }
        public static PlatePoint operator *(PlatePoint p1, double tempd)
        {
            return new PlatePoint(p1.x * tempd, p1.y * tempd, p1.z * tempd);
        }
        /// <summary>
        /// Returns the cosine of the angle: (1,0,0)*(2,2,0) = 2/(1*2.828) ≈ 0.707. A null or
        /// zero-length operand yields 0 instead of dividing by zero.
        /// </summary>
        public static double operator *(PlatePoint p1, PlatePoint p2)
        {
            if (p1 == null || p2 == null || p1.Length == 0 || p2.Length == 0)
            {
                return 0;
            }


            return (p1.x * p2.x + p1.y * p2.y + p1.z * p2.z) / (p1.Length * p2.Length);
        }

        public XYZ GetXYZ()
        {

            return new XYZ(this.x, this.y, this.z);
        }

        public double Length
        {
            get
            {
                return Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
            }
        }
         
        public override string  ToString()
        {

            // Rounds each coordinate to two decimals and formats it with the current culture.
            string s = "(" + Math.Round(this.x, 2).ToString() + "," + Math.Round(this.y, 2).ToString() + "," + Math.Round(this.z, 2).ToString() + ")";
            return s;
        }

        /// <summary>
        /// Tests whether the absolute cosine exceeds the threshold; the default 0.99 accepts about
        /// 8 degrees either way, including antiparallel. A zero-length vector counts as parallel
        /// here, unlike in IsNearParallel and IsNearVertical.
        /// </summary>
        public static bool IsParallel(PlatePoint p1, PlatePoint p2,double Error_Merge=0.99)
        {

           
            double m = p1.x * p2.x + p1.y * p2.y + p1.z * p2.z;
            double n = p1.Length * p2.Length;

            if (n == 0)
                return true;

            double result = Math.Abs(m / n);
            if (result > Error_Merge)
            {
               

                return true;
            }
            return false;
        }
        /// <summary>
        /// The default 0.8 accepts directions within about 37 degrees of each other or of the
        /// opposite direction.
        /// </summary>
        public static bool IsNearParallel(PlatePoint p1, PlatePoint p2,double ErrorMerge=0.8,double Error_Merge2=0.99)
        {
            double m = p1.x * p2.x + p1.y * p2.y + p1.z * p2.z;
            double n = p1.Length * p2.Length;

            if (n == 0)
                return false;

            double result = Math.Abs(m / n);
            if (result > ErrorMerge)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// An absolute cosine below the default 0.2 means an angle between about 78.5 and 101.5
        /// degrees.
        /// </summary>
        public static bool IsNearVertical(PlatePoint p1, PlatePoint p2, double ErrorMerge = 0.2)
        {
            double m = p1.x * p2.x + p1.y * p2.y + p1.z * p2.z;
            double n = p1.Length * p2.Length;

            if (n == 0)
                return false;

            double result = Math.Abs(m / n);
            if (result < ErrorMerge)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Z is compared on its own against ZMergeError. In XY, both axis differences must stay
        /// under MergeError, and the 1.4 length limit only trims the square's far corners: diffs of
        /// (0.99, 0.99) with MergeError 1 give a length of 1.4001, so the result is false.
        /// </summary>
        public bool IsSame(PlatePoint p1, double MergeError=1, double ZMergeError = 1)
        {
            PlatePoint pp = new PlatePoint(p1.x - x, p1.y - y, 0);
            if (Math.Abs(p1.z - z) > ZMergeError) return false;

            if (pp.Length < MergeError*1.4 && Math.Abs(p1.x - x) < MergeError && Math.Abs(p1.y - y) < MergeError)
                return true;

            return false;
        }
        /// <summary>
        /// Applies the same XY test as IsSame but ignores z entirely.
        /// </summary>
        public bool IsXYSame(PlatePoint p1, double MergeError = 1)
        {
            PlatePoint pp = new PlatePoint(p1.x - x, p1.y - y, 0);
          
            if (pp.Length < MergeError * 1.4 && Math.Abs(p1.x - x) < MergeError && Math.Abs(p1.y - y) < MergeError)
                return true;

            return false;
        }

    /// <summary>
    /// Rotates counterclockwise about the Z axis by Rota radians and keeps z; (1,0,0) with PI/2
    /// gives roughly (0,1,0).
    /// </summary>
    public static PlatePoint GetRotPoint(PlatePoint vector, double Rota)
        {
          
            PlatePoint pp = new PlatePoint(vector.x * Math.Cos(Rota) - vector.y * Math.Sin(Rota)
                , vector.x * Math.Sin(Rota) + vector.y * Math.Cos(Rota), vector.z);
            return pp;
          
        }
     /// <summary>
     /// Rebinds the caller's reference to a new unit-length point, leaving the old object
     /// unchanged. A zero vector divides by zero and yields NaN components.
     /// </summary>
     public static void  GetNormalizedVector(ref PlatePoint vector)
        {
            double x = vector.x;
            double y = vector.y;
            double z = vector.z;
            double d = x / Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2) + Math.Pow(z, 2));
            double ee = y / Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2) + Math.Pow(z, 2));
            double f = z / Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2) + Math.Pow(z, 2));

            vector = new PlatePoint(d, ee, f);
            
        }



        /// <summary>
        /// Normalization rebinds only the local parameter, so the caller's vector is untouched.
        /// After normalizing, m and n are the x and y components. The result is true roughly for
        /// directions from 45 to 225 degrees counterclockwise from +X: (-1,0,0) and (0,1,0) give
        /// true, while (1,0,0) and (0,-1,0) give false. The 0.03 bands settle the two diagonals by
        /// the sign of y.
        /// </summary>
        public static bool IsChangeVectorDir(PlatePoint vector1)
        {
            GetNormalizedVector(ref vector1);
            PlatePoint p1 = new PlatePoint(1, 0, 0);
            PlatePoint p2 = new PlatePoint(0, 1, 0);
            double m = (vector1 * p1);
            double n = (vector1 * p2);
            if (Math.Abs(m + (Math.Sqrt(2) / 2)) < 0.03 && vector1.y < 0)
                return false;
            if (Math.Abs(m - (Math.Sqrt(2) / 2)) < 0.03 && vector1.y > 0)
                return true;

            if (m >= (Math.Sqrt(2) / 2))
                return false;

            
            if (m <= -(Math.Sqrt(2) / 2))
                return true;

            if (n > (Math.Sqrt(2) / 2))
                return true;

            return false;
        }
        /// <summary>
        /// Returns a horizontal unit vector perpendicular to the input's XY projection. The general
        /// case (1, -x/y, 0) gives a dot product of x - x = 0. ss is the z component of zVect ×
        /// input; flipping when it is positive keeps the result counterclockwise from the input.
        /// For example, (1,0,0) first gets (0,-1,0), ss = 1, and the result becomes (0,1,0).
        /// </summary>
        public static PlatePoint GetVertVector(PlatePoint vector1)
        {
            PlatePoint Initvector = vector1;
            GetNormalizedVector(ref vector1);
            PlatePoint zVect=null;
            if (Math.Abs(vector1.x) < 0.001)
            {
                zVect = new PlatePoint(-1, 0, 0);
            }
            else if (Math.Abs(vector1.y) < 0.001)
            {
                zVect = new PlatePoint(0, -1, 0);
            }
            else
            {
                zVect = new PlatePoint(1, -vector1.x / vector1.y, 0);
                GetNormalizedVector(ref  zVect);
            }

            double ss = zVect.x * Initvector.y - zVect.y * Initvector.x;
        
            if (ss > 0)
            {
                zVect.x *= -1;
                zVect.y *= -1;
            }
            return zVect;
        }
        /// <summary>
        /// Scans linearly with IsSame's default tolerances of 1. It appends only when no match is
        /// found, resizing by one and handing the new array back through ref. The array and its
        /// elements must be non-null.
        /// </summary>
        public static void InsertArray(ref PlatePoint[] PArry,PlatePoint p1)
        {
            int iCount = 0;
            for (int i = 0; i < PArry.Length; i++)
            {
                if (PArry[i].IsSame(p1))
                {
                    iCount++;
                    break;
                }
            }
            if (iCount == 0)
            {
                Array.Resize(ref PArry, PArry.Length + 1);
                // Storing a copy means later edits to p1 do not change the array entry.
                PArry[PArry.Length - 1] = new PlatePoint (p1);
            }
            
        }
       
    }

}
