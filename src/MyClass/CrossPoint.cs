namespace MyClass
{
    public class CrossPoint
    {
        public double x;
        public double y;
        public double z;
        /// <summary>
        /// Intersection type code; its values are defined by the code that sets it.
        /// </summary>
        public int PointStyle;//交点类型；
    }
}
