// Stand-in for MonoGame's effect compiler (mgfxc), which can't run here: it packs a GLSL vertex
// shader and a GLSL fragment shader into the MGFX file that MonoGame DesktopGL 3.8.6 reads, with one
// parameter, ViewProjection (a 4x4 float matrix), in one constant buffer of that name (the
// shaders' uniform vec4 array), one technique and one pass. It compiles no HLSL.
// Usage: mgfxc <vertex.glsl> <fragment.glsl> <output.fxb>
using System.IO;
using System.Text;

static class Program
{
	const string parameter = "ViewProjection";

	// GLSL attribute name, VertexElementUsage (Position 0, Color 1, TextureCoordinate 2), usage index
	static readonly (string name, byte usage, byte index)[] attributes = { ("position", 0, 0), ("color", 1, 0), ("texCoord", 2, 0) };

	static void Main(string[] args)
	{
		using var bw = new BinaryWriter(File.Create(args[2]));
		bw.Write(Encoding.ASCII.GetBytes("MGFX"));
		bw.Write((byte)10); // version
		bw.Write((byte)0); // profile: OpenGL
		bw.Write(0x4C696E65); // effect key

		// One constant buffer holding the one parameter at offset 0
		bw.Write(1);
		bw.Write(parameter);
		bw.Write((short)64);
		bw.Write(1);
		bw.Write(0);
		bw.Write((ushort)0);

		bw.Write(2);
		WriteShader(bw, true, File.ReadAllText(args[0]));
		WriteShader(bw, false, File.ReadAllText(args[1]));

		bw.Write(1);
		bw.Write((byte)2); // EffectParameterClass.Matrix
		bw.Write((byte)3); // EffectParameterType.Single
		bw.Write(parameter);
		bw.Write(""); // semantic
		bw.Write(0); // annotations
		bw.Write((byte)4); // rows
		bw.Write((byte)4); // columns
		bw.Write(0); // elements
		bw.Write(0); // struct members
		for (int i = 0; i < 16; i++)
			bw.Write(i % 5 == 0 ? 1f : 0f); // identity

		bw.Write(1);
		bw.Write("Technique");
		bw.Write(0);
		bw.Write(1);
		bw.Write("Pass");
		bw.Write(0);
		bw.Write(0); // vertex shader
		bw.Write(1); // pixel shader
		bw.Write(false); // no blend state
		bw.Write(false); // no depth-stencil state
		bw.Write(false); // no rasterizer state

		bw.Write(Encoding.ASCII.GetBytes("MGFX"));
	}

	static void WriteShader(BinaryWriter bw, bool isVertexShader, string glsl)
	{
		var code = Encoding.ASCII.GetBytes(glsl);
		bw.Write(isVertexShader);
		bw.Write(code.Length);
		bw.Write(code);
		bw.Write((byte)0); // samplers
		if (!isVertexShader)
		{
			bw.Write((byte)0); // constant buffers
			bw.Write((byte)0); // attributes
			return;
		}
		bw.Write((byte)1);
		bw.Write((byte)0);
		bw.Write((byte)attributes.Length);
		foreach (var attribute in attributes)
		{
			bw.Write(attribute.name);
			bw.Write(attribute.usage);
			bw.Write(attribute.index);
			bw.Write((short)0); // location: looked up when linked
		}
	}
}
