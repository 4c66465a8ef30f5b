/*
 * Batches wide, colored polylines and single dots, then draws them as indexed triangle lists.
 * Callers open a batch with Begin, feed points through AddPoint, end strokes with Break or close
 * them with Loop, and End expands each pair of consecutive points into a capped quad strip,
 * flushing in chunks that fit fixed-size GPU buffers. A point standing alone between breaks
 * becomes a square dot, and every width is divided by the inverse width scale. Extension methods
 * build shapes from these calls, and OverlayBatch feeds two batches so a wider background stroke
 * is drawn beneath each foreground stroke.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;


namespace Helpful
{
	/// <summary>
	/// Points, breaks and loop state accumulate between Begin and End; the started flag guards
	/// point, break and transform calls.
	/// </summary>
	public class LineBatch : IDisposable
	{
		public GraphicsDevice GraphicsDevice { get { return graphicsDevice; } }

		/// <summary>
		/// Both limits allow 1024 lines: 1024 × 8 = 8192 vertices and 1024 × 18 indices; 8192
		/// vertices also fit in 16-bit indices.
		/// </summary>
		private const int _approxLineCapacity = 1024;
		private const int vertexBufferCapacity = 2048 * 4;
		private const int indexBufferCapacity = _approxLineCapacity * 18;

		/// <summary>
		/// U is 0 at a line's outer cap edges and 0.5 along its body, while dots span U 0 to 1; V
		/// is 0 on the normal side and 1 on the opposite side.
		/// </summary>
		private static readonly HalfVector2 capTop       = new HalfVector2(0.0f, 0.0f);
		private static readonly HalfVector2 capBottom    = new HalfVector2(0.0f, 1.0f);
		private static readonly HalfVector2 lineTop      = new HalfVector2(0.5f, 0.0f);
		private static readonly HalfVector2 lineBottom   = new HalfVector2(0.5f, 1.0f);
		private static readonly HalfVector2 cap2Top      = new HalfVector2(1.0f, 0.0f);
		private static readonly HalfVector2 cap2Bottom   = new HalfVector2(1.0f, 1.0f);

		/// <summary>
		/// Field order must match VertexDeclaration: 8-byte position, 4-byte color at offset 8,
		/// half-precision coordinates at 12, 16 bytes per vertex.
		/// </summary>
		private struct Vertex
		{
			public Vector2 Position;
			public Color Color;
			public HalfVector2 TextureCoordinate;

			public Vertex(Vector2 position, Color color, HalfVector2 textureCoordinate)
			{
				this.Position = position;
				this.Color = color;
				this.TextureCoordinate = textureCoordinate;
			}

			public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration(
				new VertexElement(0, VertexElementFormat.Vector2, VertexElementUsage.Position, 0),
				new VertexElement(8, VertexElementFormat.Color, VertexElementUsage.Color, 0),
				new VertexElement(12, VertexElementFormat.HalfVector2, VertexElementUsage.TextureCoordinate, 0)
			);
		}

		/// <summary>
		/// One stroke entry; a lineBreak entry carries no geometry and only separates strokes.
		/// </summary>
		private struct PointData
		{
			public Vector2 position;
			public float width;
			public Color color;
			public bool lineBreak;

			public override string ToString()
			{
				if (lineBreak)
					return "Break";

				return position.ToString();
			}
		}

		/// <summary>
		/// Grows by doubling and is kept across batches; it never shrinks.
		/// </summary>
		private PointData[] points = new PointData[2048];
		/// <summary>
		/// Index of the first point of the current stroke, or -1 after a break; Loop copies that
		/// point to close the shape.
		/// </summary>
		private int loopPoint = -1;
		/// <summary>
		/// Number of entries in points, breaks included.
		/// </summary>
		private int count;

		public LineBatch(GraphicsDevice graphicsDevice)
		{
			this.graphicsDevice = graphicsDevice;
			vertices = new Vertex[vertexBufferCapacity];
			indicies = new short[indexBufferCapacity];
			vertexBuffer = new DynamicVertexBuffer(graphicsDevice, Vertex.VertexDeclaration, vertexBufferCapacity, BufferUsage.WriteOnly);
			indexBuffer = new DynamicIndexBuffer(graphicsDevice, IndexElementSize.SixteenBits, indexBufferCapacity, BufferUsage.WriteOnly);

			// The relative path resolves against the process working directory.
			effect = new Effect(GraphicsDevice, File.ReadAllBytes("Effects/LineEffect.fxb"));
		}

		/// <summary>
		/// Releases the buffers and effect; the device passed to the constructor is not disposed
		/// here.
		/// </summary>
		public void Dispose()
		{
			vertexBuffer.Dispose();
			vertexBuffer = null;

			indexBuffer.Dispose();
			indexBuffer = null;

			effect.Dispose();
			effect = null;
		}

		/// <summary>
		/// Write cursors for the chunk being built; TransferPointsToBuffers resets both to zero.
		/// </summary>
		private int vertexBufferPosition;
		private Vertex[] vertices;

		private int indexBufferPosition;
		private short[] indicies;


		/// <summary>
		/// Emits eight vertices as pairs across the normal: a cap half a width behind from, the
		/// body from from to to, and a cap half a width past to, giving three quads and six
		/// triangles.
		/// </summary>
		private void BufferLine(Vector2 from, Vector2 to, Color fromColor, Color toColor, float width)
		{
			Vector2 along = Vector2.Normalize(to - from);
			// This should only happen if to == from
			if (float.IsNaN(along.X) || float.IsNaN(along.Y))
				along = Vector2.UnitX;
			// Left-hand perpendicular, e.g. along (1, 0) gives normal (0, 1).
			Vector2 normal = new Vector2(-along.Y, along.X);

			// Halving both makes the strip width units wide and each cap extend width / 2, e.g.
			// width 4 gives offsets of 2.
			along *= width * 0.5f;
			normal *= width * 0.5f;

			vertices[vertexBufferPosition + 0] = new Vertex(from - along + normal, fromColor, capTop);
			vertices[vertexBufferPosition + 1] = new Vertex(from - along - normal, fromColor, capBottom);
			vertices[vertexBufferPosition + 2] = new Vertex(from + normal, fromColor, lineTop);
			vertices[vertexBufferPosition + 3] = new Vertex(from - normal, fromColor, lineBottom);
			vertices[vertexBufferPosition + 4] = new Vertex(to + normal, toColor, lineTop);
			vertices[vertexBufferPosition + 5] = new Vertex(to - normal, toColor, lineBottom);
			vertices[vertexBufferPosition + 6] = new Vertex(to + along + normal, toColor, capTop);
			vertices[vertexBufferPosition + 7] = new Vertex(to + along - normal, toColor, capBottom);

			// Each quad of pairs (a, b), (c, d) splits into triangles (a, b, c) and (c, b, d); End
			// turns culling off, so winding does not matter.
			indicies[indexBufferPosition +  0] = (short)(vertexBufferPosition + 0);
			indicies[indexBufferPosition +  1] = (short)(vertexBufferPosition + 1);
			indicies[indexBufferPosition +  2] = (short)(vertexBufferPosition + 2);
			indicies[indexBufferPosition +  3] = (short)(vertexBufferPosition + 2);
			indicies[indexBufferPosition +  4] = (short)(vertexBufferPosition + 1);
			indicies[indexBufferPosition +  5] = (short)(vertexBufferPosition + 3);
			indicies[indexBufferPosition +  6] = (short)(vertexBufferPosition + 2);
			indicies[indexBufferPosition +  7] = (short)(vertexBufferPosition + 3);
			indicies[indexBufferPosition +  8] = (short)(vertexBufferPosition + 4);
			indicies[indexBufferPosition +  9] = (short)(vertexBufferPosition + 4);
			indicies[indexBufferPosition + 10] = (short)(vertexBufferPosition + 3);
			indicies[indexBufferPosition + 11] = (short)(vertexBufferPosition + 5);
			indicies[indexBufferPosition + 12] = (short)(vertexBufferPosition + 4);
			indicies[indexBufferPosition + 13] = (short)(vertexBufferPosition + 5);
			indicies[indexBufferPosition + 14] = (short)(vertexBufferPosition + 6);
			indicies[indexBufferPosition + 15] = (short)(vertexBufferPosition + 6);
			indicies[indexBufferPosition + 16] = (short)(vertexBufferPosition + 5);
			indicies[indexBufferPosition + 17] = (short)(vertexBufferPosition + 7);

			vertexBufferPosition += 8;
			indexBufferPosition += 18;
		}


		/// <summary>
		/// Axis-aligned square of side width centred on point, split into two triangles.
		/// </summary>
		private void BufferPoint(Vector2 point, Color color, float width)
		{
			Vector2 halfSize = new Vector2(width / 2, 0);
			Vector2 halfSizeOrtho = new Vector2(0, width / 2);

			vertices[vertexBufferPosition + 0] = new Vertex(point - halfSize + halfSizeOrtho, color, capTop);
			vertices[vertexBufferPosition + 1] = new Vertex(point - halfSize - halfSizeOrtho, color, capBottom);
			vertices[vertexBufferPosition + 2] = new Vertex(point + halfSize + halfSizeOrtho, color, cap2Top);
			vertices[vertexBufferPosition + 3] = new Vertex(point + halfSize - halfSizeOrtho, color, cap2Bottom);

			indicies[indexBufferPosition + 0] = (short)(vertexBufferPosition + 0);
			indicies[indexBufferPosition + 1] = (short)(vertexBufferPosition + 1);
			indicies[indexBufferPosition + 2] = (short)(vertexBufferPosition + 2);
			indicies[indexBufferPosition + 3] = (short)(vertexBufferPosition + 2);
			indicies[indexBufferPosition + 4] = (short)(vertexBufferPosition + 1);
			indicies[indexBufferPosition + 5] = (short)(vertexBufferPosition + 3);

			vertexBufferPosition += 4;
			indexBufferPosition += 6;
		}


		// Returns the index of the first unbuffered point
		private int TransferPointsToBuffers(int start)
		{
			// Restarts both cursors; the first point of a stroke draws nothing unless it is alone,
			// and each later point draws the segment from its predecessor.
			int i;
			for (i = start, vertexBufferPosition = 0, indexBufferPosition = 0; i < count; i++)
			{
				if (points[i].lineBreak)
					continue;

				// Start of a stroke: the first entry overall or the one after a break.
				if (i == 0 || points[i - 1].lineBreak)
				{
					// Nothing follows before a break or the end, so the point is isolated and
					// becomes a dot.
					if (i + 1 == count || points[i + 1].lineBreak)
					{
						// Needs room for a 4 vertex 6 index Point
						if (vertexBufferPosition + 4 > vertexBufferCapacity || indexBufferPosition + 6 > indexBufferCapacity)
							return i;

						// Width is divided by the inverse scale, e.g. width 3 at 0.5 gives a
						// 6-unit dot.
						BufferPoint(points[i].position, points[i].color, points[i].width / inverseScaleLineWidth);
						continue;
					}

					// First point of a longer stroke; it is drawn as the start of the next
					// segment.
					continue;
				}

				// Needs room for a 8 vertex 6 triangle (18 index) Line
				if (vertexBufferPosition + 8 > vertexBufferCapacity || indexBufferPosition + 18 > indexBufferCapacity)
					return i;

				// Segment colors blend from the previous point to this one, and the width comes
				// from this point.
				BufferLine(points[i - 1].position, points[i].position, points[i - 1].color, points[i].color, points[i].width / inverseScaleLineWidth);
			}

			// Equals count when everything fit; an earlier return leaves i for the next chunk,
			// which still joins it to points[i - 1].
			return i;
		}


		public void AddPoint(Vector2 position, float width, Color color)
		{
			if (!started)
				throw new InvalidOperationException("Not in a batch");

			// The first point after a break becomes the loop start.
			if (loopPoint == -1)
				loopPoint = count;

			points[count++] = new PointData
			{
				position = position,
				width = width,
				color = color,
				lineBreak = false
			};

			// Resizing right after a write keeps a free slot, so the next append stays in range.
			if (count >= points.Length)
				Array.Resize(ref points, points.Length * 2);
		}


		public void Break()
		{
			if (!started)
				throw new InvalidOperationException("Not in a batch");

			// The loop start is cleared even when no break entry is stored; a break at the very
			// start or after another break is not stored.
			loopPoint = -1;

			if (count == 0)
				return;

			if (points[count - 1].lineBreak)
				return;

			points[count++].lineBreak = true;

			if (count >= points.Length)
				Array.Resize(ref points, points.Length * 2);
		}


		public void Loop()
		{
			// Needs at least three points in the stroke, e.g. loopPoint 0 with count 3 passes but
			// count 2 does not.
			if (loopPoint != -1 && loopPoint < count - 2)
			{
				// The copy keeps the first point's width and color and forms the closing segment.
				points[count++] = points[loopPoint];

				if (count >= points.Length)
					Array.Resize(ref points, points.Length * 2);
			}

			// The stroke ends whether or not it was closed.
			Break();
		}


		/// <summary>
		/// Only usable between Begin and End; End applies the value current at that moment to the
		/// whole batch.
		/// </summary>
		public Matrix ViewProjectMatrix
		{
			get
			{
				if (!started)
					throw new InvalidOperationException("Not in a batch");
				return viewProjectMatrix;
			}
			set
			{
				if (!started)
					throw new InvalidOperationException("Not in a batch");
				viewProjectMatrix = value;
			}
		}


		/// <summary>
		/// Read at End for every width, and by the extensions when they are called to scale normals
		/// and arrowheads.
		/// </summary>
		public float InverseScaleLineWidth {
			get
			{
				if (!started)
					throw new InvalidOperationException("Not in a batch");
				return inverseScaleLineWidth;
			}
			set
			{
				if (!started)
					throw new InvalidOperationException("Not in a batch");
				inverseScaleLineWidth = value;
			}
		}


		public void Begin()
		{
			Viewport viewport = graphicsDevice.Viewport;
			// Pixel space matching the current viewport: origin top-left, y pointing down, widths
			// unscaled.
			Begin(Matrix.CreateOrthographicOffCenter(0, viewport.Width, viewport.Height, 0, 0, 1), 1f);
		}


		public void Begin(Matrix viewProjectMatrix, float inverseScaleLineWidth)
		{
			// Calling Begin twice without End throws; count is reset so earlier points are
			// dropped.
			if (started)
				throw new InvalidOperationException("Already inside batch");
			started = true;
			count = 0;
			this.viewProjectMatrix = viewProjectMatrix;
			this.inverseScaleLineWidth = inverseScaleLineWidth;
		}


		public void End()
		{
			// A trailing single point becomes a dot and the last stroke is terminated; started is
			// cleared before drawing.
			Break();
			started = false;

			// Alpha blending without depth test or culling, so overlapping strokes blend in the
			// order they were added.
			graphicsDevice.BlendState = BlendState.AlphaBlend;
			graphicsDevice.DepthStencilState = DepthStencilState.None;
			graphicsDevice.RasterizerState = RasterizerState.CullNone;

			effect.Parameters["ViewProjection"].SetValue(viewProjectMatrix);
			effect.CurrentTechnique.Passes[0].Apply();

			// Each pass fills the buffers from start and draws them; start advances to the first
			// point that did not fit.
			for (int start = 0; start < count; )
			{
				start = TransferPointsToBuffers(start);

				vertexBuffer.SetData(vertices, 0, vertexBufferPosition);
				indexBuffer.SetData(indicies, 0, indexBufferPosition);

				graphicsDevice.SetVertexBuffer(vertexBuffer);
				graphicsDevice.Indices = indexBuffer;
				// Triangle count is indices / 3, e.g. one line gives 18 / 3 = 6.
				graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertexBufferPosition, 0, indexBufferPosition / 3);
				graphicsDevice.SetVertexBuffer(null);
				graphicsDevice.Indices = null;
			}
		}

		/// <summary>
		/// Discards collected points and leaves the batch without drawing, so Begin can be called
		/// again.
		/// </summary>
		public void Clear()
		{
			started = false;
			count = 0;
		}


		/// <summary>
		/// Allows the transform to be updated while still being inside a Begin...End block
		/// </summary>
		/// <param name="viewProjectMatrix"></param>
		/// <param name="inverseScaleLineWidth"></param>
		public void ResetTransforms(Matrix viewProjectMatrix, float inverseScaleLineWidth)
		{
			if (!started)
				throw new InvalidOperationException("Not in a batch");
			// Because End uses the latest values, a reset here applies to every point in the
			// batch, not just later ones.
			this.viewProjectMatrix = viewProjectMatrix;
			this.inverseScaleLineWidth = inverseScaleLineWidth;
		}

		GraphicsDevice graphicsDevice;
		DynamicVertexBuffer vertexBuffer;
		DynamicIndexBuffer indexBuffer;

		Effect effect;

		Matrix viewProjectMatrix;

		float inverseScaleLineWidth;

		/// <summary>
		/// Set by Begin and cleared by End and Clear.
		/// </summary>
		bool started;
	}


	/// <summary>
	/// Shapes built from Break, AddPoint and Loop; each begins with Break, so it never joins an
	/// earlier stroke.
	/// </summary>
	public static class LineBatchExtensions
	{
		/// <summary>
		/// Circles are drawn as 64-sided polygons.
		/// </summary>
		private const int anglePointCount = 64;

		/// <summary>
		/// A lone point between breaks renders as a square of side diameter.
		/// </summary>
		public static void Dot(this LineBatch lb, Vector2 center, float diameter, Color color)
		{
			lb.Break();
			lb.AddPoint(center, diameter, color);
			lb.Break();
		}


		private static readonly Helpful.Geometry.Transform2D arrowTransformLeft = Helpful.Geometry.Transform2D.CreateRotation(MathHelper.ToRadians(135));
		private static readonly Helpful.Geometry.Transform2D arrowTransformRight = Helpful.Geometry.Transform2D.CreateRotation(-MathHelper.ToRadians(135));


		/// <summary>
		/// The drawn length is normal's length times normalSize / InverseScaleLineWidth.
		/// </summary>
		public static void Normal(this LineBatch lb, Vector2 point, Vector2 normal, float normalSize, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(point, width, color);
			lb.AddPoint(point + normal * normalSize / lb.InverseScaleLineWidth, width, color);
			lb.Break();
		}


		public static void NormalArrow(this LineBatch lb, Vector2 point, Vector2 normal, float normalSize, float width, Color color)
		{
			// Draws the shaft as one stroke, then both barbs as a second stroke through the tip.
			lb.Break();
			normal *= normalSize / lb.InverseScaleLineWidth;
			Vector2 tip = point + normal;
			lb.AddPoint(point, width, color);
			lb.AddPoint(tip, width, color);
			lb.Break();
			// Barbs are 30% of the scaled shaft length.
			normal = normal * 0.3f;
			lb.AddPoint(tip + arrowTransformLeft.RelativeTransform(normal), width, color);
			lb.AddPoint(tip, width, color);
			lb.AddPoint(tip + arrowTransformRight.RelativeTransform(normal), width, color);
			lb.Break();
		}


		public static void Line(this LineBatch lb, Vector2 point0, Vector2 point1, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(point0, width, color);
			lb.AddPoint(point1, width, color);
			lb.Break();
		}


		public static void Line(this LineBatch lb, Geometry.LineSegment lineSegment, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(lineSegment.Start, width, color);
			lb.AddPoint(lineSegment.End, width, color);
			lb.Break();
		}


		public static void Arrow(this LineBatch lb, Vector2 from, Vector2 to, float arrowHeadSize, float width, Color color)
		{
			lb.Line(from, to, width, color);

			// Arrowhead
			Vector2 backUp = Vector2.Normalize(to - from) * (arrowHeadSize / lb.InverseScaleLineWidth);
			// The head stroke starts after Line's closing break; its barb length depends on
			// arrowHeadSize and the width scale, not the shaft length.
			lb.AddPoint(to + arrowTransformLeft.RelativeTransform(backUp), width, color);
			lb.AddPoint(to, width, color);
			lb.AddPoint(to + arrowTransformRight.RelativeTransform(backUp), width, color);
			lb.Break();
		}


		/// <summary>
		/// An empty list only adds breaks, which are not stored twice in a row; one point yields a
		/// dot.
		/// </summary>
		public static void PolyLine(this LineBatch lb, System.Collections.Generic.List<Vector2> points, float width, Color color)
		{
			lb.Break();
			foreach (var point in points)
				lb.AddPoint(point, width, color);
			lb.Break();
		}


		public static void PolyLine(this LineBatch lb, Vector2[] points, float width, Color color)
		{
			lb.Break();
			foreach (var point in points)
				lb.AddPoint(point, width, color);
			lb.Break();
		}


		/// <summary>
		/// Four corners, then Loop adds the first again for the fourth side.
		/// </summary>
		public static void Rectangle(this LineBatch lb, Rectangle rectangle, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(new Vector2(rectangle.X                  , rectangle.Y                   ), width, color);
			lb.AddPoint(new Vector2(rectangle.X + rectangle.Width, rectangle.Y                   ), width, color);
			lb.AddPoint(new Vector2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height), width, color);
			lb.AddPoint(new Vector2(rectangle.X                  , rectangle.Y + rectangle.Height), width, color);
			lb.Loop();
		}

		public static void Rectangle(this LineBatch lb, Geometry.AABB aabb, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(aabb.CartesBL, width, color);
			lb.AddPoint(aabb.CartesTL, width, color);
			lb.AddPoint(aabb.CartesTR, width, color);
			lb.AddPoint(aabb.CartesBR, width, color);
			lb.Loop();
		}

		public static void Triangle(this LineBatch lb, Vector2 a, Vector2 b, Vector2 c, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(a, width, color);
			lb.AddPoint(b, width, color);
			lb.AddPoint(c, width, color);
			lb.Loop();
		}

		public static void InsetTriangle(this LineBatch lb, Vector2 a, Vector2 b, Vector2 c, float width, Color color)
		{
			lb.Break();
			lb.AddPoint(a, width, color);
			lb.AddPoint(b, width, color);
			lb.AddPoint(c, width, color);
			lb.Loop();
		}


		/// <summary>
		/// Loop closes only with three or more points; two points stay an open segment.
		/// </summary>
		public static void Outline(this LineBatch lb, System.Collections.Generic.List<Vector2> points, float width, Color color)
		{
			lb.Break();
			foreach (var point in points)
				lb.AddPoint(point, width, color);
			lb.Loop();
		}


		/// <summary>
		/// Points at angles i · 2π / 64, scaled by radius; Loop repeats the first point to draw the
		/// last segment.
		/// </summary>
		public static void Circle(this LineBatch lb, Vector2 center, float radius, float width, Color color)
		{
			lb.Break();
			double diff = Math.PI * 2 / anglePointCount;
			for (int i = 0; i < anglePointCount; i++)
				lb.AddPoint(center + Vector2Helper.FromAngle(i * diff) * radius, width, color);
			lb.Loop();
		}
	}

	namespace Overlay
	{
		/// <summary>
		/// A bare Color converts implicitly to width 3 with a transparent background.
		/// </summary>
		public struct LineStyle
		{
			const float defaultWidth = 3f;

			public Color color;
			public Color background;
			public float width;

			public LineStyle(Color color)
			{
				this.color = color;
				background = Color.Transparent;
				width = defaultWidth;
			}

			public static implicit operator LineStyle(Color color)
			{
				return new LineStyle(color);
			}

			public LineStyle(Color color, float width)
			{
				this.color = color;
				background = Color.Transparent;
				this.width = width;
			}

			public LineStyle(Color color, Color background)
			{
				this.color = color;
				this.background = background;
				width = defaultWidth;
			}

			public LineStyle(Color color, Color background, float width)
			{
				this.color = color;
				this.background = background;
				this.width = width;
			}
		}

		/// <summary>
		/// Each call goes to both batches; the background stroke is 2 units wider, e.g. width 3
		/// gives 5, leaving one unit showing on each side at unit scale.
		/// </summary>
		public class OverlayBatch : IDisposable
		{
			public OverlayBatch(GraphicsDevice graphicsDevice)
			{
				backgroundLines = new LineBatch(graphicsDevice);
				foregroundLines = new LineBatch(graphicsDevice);
			}

			public void Dispose()
			{
				foregroundLines.Dispose();
				foregroundLines = null;

				backgroundLines.Dispose();
				backgroundLines = null;
			}


			// Added to allow making custom shapes using LineBatch functions
			public void AddPoint(LineStyle style, Vector2 position)
			{
				// With a transparent background no background point is added here, unlike Dot,
				// Normal, Ray and Circle, which always add one.
				if (style.background != Color.Transparent)
					backgroundLines.AddPoint(position, style.width + 2f, style.background);
				foregroundLines.AddPoint(position, style.width, style.color);
			}

			// Added to allow making custom shapes using LineBatch functions
			public void Loop()
			{
				// Both batches are closed together so their strokes stay in step.
				backgroundLines.Loop();
				foregroundLines.Loop();
			}


			public void Break()
			{
				backgroundLines.Break();
				foregroundLines.Break();
			}


			public void Line(LineStyle style, Vector2 start, Vector2 end)
			{
				if (style.background != Color.Transparent)
					backgroundLines.Line(start, end, style.width + 2f, style.background);
				foregroundLines.Line(start, end, style.width, style.color);
			}


			public void Dot(LineStyle style, Vector2 center)
			{
				backgroundLines.Dot(center, style.width + 2f, style.background);
				foregroundLines.Dot(center, style.width, style.color);
			}


			public void Normal(LineStyle style, Vector2 position, Vector2 normal)
			{
				// Normals use a fixed size of 15 in both batches.
				backgroundLines.Normal(position, normal, 15f, style.width + 2f, style.background);
				foregroundLines.Normal(position, normal, 15f, style.width, style.color);
			}


			public void Ray(LineStyle style, Vector2 start, Vector2 distanceDirection)
			{
				backgroundLines.Line(start, start + distanceDirection, style.width + 2f, style.background);
				foregroundLines.Line(start, start + distanceDirection, style.width, style.color);
			}


			public void Circle(LineStyle style, Vector2 center, float radius)
			{
				backgroundLines.Circle(center, radius, style.width + 2f, style.background);
				foregroundLines.Circle(center, radius, style.width, style.color);
			}


			public void Begin(Matrix viewProjectMatrix, float inverseScaleLineWidth = 1)
			{
				// Both batches share the transform and width scale.
				backgroundLines.Begin(viewProjectMatrix, inverseScaleLineWidth);
				foregroundLines.Begin(viewProjectMatrix, inverseScaleLineWidth);
			}


			public void End()
			{
				// The background batch is drawn first, so its strokes lie beneath the foreground
				// ones.
				backgroundLines.End();
				foregroundLines.End();
			}


			LineBatch backgroundLines;
			LineBatch foregroundLines;
		}
	}
}
