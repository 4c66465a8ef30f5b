/*
 * Fetches services from a content manager's service provider; GetService yields null when the
 * service is absent or not a T, and GraphicsDevice expects an IGraphicsDeviceService to be
 * registered.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace Helpful
{
	public static class ContentManagerExtensions
	{
		public static T GetService<T>(this ContentManager contentManager) where T : class
		{
			return contentManager.ServiceProvider.GetService(typeof(T)) as T;
		}

		public static GraphicsDevice GraphicsDevice(this ContentManager contentManager)
		{
			return contentManager.GetService<IGraphicsDeviceService>().GraphicsDevice;
		}
	}
}
