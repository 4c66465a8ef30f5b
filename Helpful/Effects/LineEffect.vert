#version 110

// ViewProjection, transposed: component i of the position is dot(position, ViewProjection[i])
uniform vec4 ViewProjection[4];
// Set by MonoGame: flips and offsets the position for render targets
uniform vec4 posFixup;

attribute vec4 position;
attribute vec4 color;
attribute vec4 texCoord;

varying vec4 vColor;
varying vec2 vTexCoord;

void main()
{
	vec4 p = vec4(position.xy, 0.0, 1.0);
	gl_Position = vec4(dot(p, ViewProjection[0]), dot(p, ViewProjection[1]), dot(p, ViewProjection[2]), dot(p, ViewProjection[3]));
	gl_Position.y = gl_Position.y * posFixup.y;
	gl_Position.xy += posFixup.zw * gl_Position.ww;
	vColor = color;
	vTexCoord = texCoord.xy;
}
