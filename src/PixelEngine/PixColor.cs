/*
 * A float RGBA colour used as a tint; multiplying two colours filters one by the other, so
 * multiplying by White leaves a colour unchanged.
 */
namespace PixelEngine
{
    // channels from 0 to 1
    public struct PixColor
    {
        public float R, G, B, A;

        public static readonly PixColor White = new PixColor(1, 1, 1);

        /// <summary>
        /// Alpha defaults to fully opaque.
        /// </summary>
        public PixColor(float r, float g, float b, float a = 1)
        {
            R = r; G = g; B = b; A = a;
        }

        // channel by channel
        public static PixColor operator *(PixColor a, PixColor b)
        {
            return new PixColor(a.R * b.R, a.G * b.G, a.B * b.B, a.A * b.A);
        }
    }
}
