/*
 * Saves a Sprite as texture, rect, derived pivot, pixels per unit and name, and rebuilds it in
 * that order.
 */
using UnityEngine;
using System.ComponentModel;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ES2_Sprite : ES2Type
{
	public ES2_Sprite() : base(typeof(Sprite)){ key = 31; }

	public override void Write (object data, ES2Writer writer)
	{
		Sprite sprite = ((Sprite)data);
		
		writer.Write(sprite.texture); // texture
		writer.Write(sprite.rect); // rect
		// Centered bounds give 0.5. A center x of 0.5 with extents 0.5 gives 0, the left edge.
		float xc = 	-sprite.bounds.center.x / sprite.bounds.extents.x/2 + 0.5f; // pivot x
		float yc = 	-sprite.bounds.center.y / sprite.bounds.extents.y/2 + 0.5f; // pivot y
		writer.Write(new Vector2(xc, yc));
		writer.Write(sprite.textureRect.width / sprite.bounds.size.x); // point per unit
		writer.Write(sprite.name);
	}
	
	public override object Read(ES2Reader reader)
	{
		// C# evaluates arguments left to right, so the reads match the write order.
		Sprite sprite = Sprite.Create(reader.Read<Texture2D>(), reader.Read<Rect>(), reader.Read<Vector2>(),reader.Read<float>());
		sprite.name = reader.Read<string>();
		return sprite;
	}
}
