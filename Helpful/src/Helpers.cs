/*
 * Exchanges two variables in place through a temporary copy of the first.
 */
namespace Helpful
{
    public static class Helpers
    {
        public static void Swap<T>( ref T a, ref T b )
        {
            T c = a;
            a = b;
            b = c;
        }
    }
}
