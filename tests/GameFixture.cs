using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SequenceZero;
using Xunit;

// The program's own game, started for one frame; MonoGame's GL calls all run on the thread that made it.
public class GameFixture : IDisposable
{
	internal SequenceZeroGame game;
	readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
	readonly Thread thread;

	public GameFixture()
	{
		thread = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); });
		thread.Start();
		Run(() =>
		{
			// LineBatch reads Effects/LineEffect.fxb from the working directory
			Directory.SetCurrentDirectory(AppContext.BaseDirectory);
			game = new SequenceZeroGame();
			game.RunOneFrame();
		});
	}

	public void Run(Action action)
	{
		ExceptionDispatchInfo error = null;
		using var done = new ManualResetEventSlim();
		work.Add(() =>
		{
			try { action(); }
			catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
			done.Set();
		});
		done.Wait();
		error?.Throw();
	}

	// Draws into a 64x64 render target cleared to transparent and returns its pixels, row by row from the top
	public Color[] Render(Action draw)
	{
		var pixels = new Color[64 * 64];
		Run(() =>
		{
			using var target = new RenderTarget2D(game.GraphicsDevice, 64, 64);
			game.GraphicsDevice.SetRenderTarget(target);
			game.GraphicsDevice.Clear(Color.Transparent);
			draw();
			game.GraphicsDevice.SetRenderTarget(null);
			target.GetData(pixels);
		});
		return pixels;
	}

	public void Dispose()
	{
		Run(() => game.Dispose());
		work.CompleteAdding();
		thread.Join();
	}
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }
