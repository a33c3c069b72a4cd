/*
 * Holds two XNA points, Punto and Direccion, which stay at (0, 0) unless given to the second
 * constructor.
 */
using Microsoft.Xna.Framework;
namespace XnaAnimationCreator
{
    public class Marker
    {
        public Point Punto = new Point(0, 0);
        public Point Direccion = new Point(0, 0);
        
        public Marker()
        {
        }
        public Marker(Point punto, Point direccion)
        {
            Punto = punto;
            Direccion = direccion;
        }
    }
}
