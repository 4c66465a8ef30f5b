#version 110

varying vec4 vColor;
varying vec2 vTexCoord;

void main()
{
	// x 0 and 1 are the outer ends of the caps, 0.5 the body of the line; y 0 and 1 its edges.
	// Inside the circle of radius 0.5 around (0.5, 0.5) is drawn, with an edge about a pixel soft.
	float distance = length(vTexCoord - vec2(0.5)) * 2.0;
	float coverage = clamp((1.0 - distance) / max(fwidth(distance), 0.0001) + 0.5, 0.0, 1.0);
	gl_FragColor = vColor * coverage;
}
