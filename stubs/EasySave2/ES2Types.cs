// Stand-in for the Easy Save 2 plug-in (ES2), not the real one: the ES2Type classes that the
// game's ES2Init registers. The plain values and the parts of a Sprite (Texture2D, Rect, Vector2,
// float) are written and read for real; the engine types no job saves only exist, and refuse.
using System;
using UnityEngine;

public sealed class ES2_bool : ES2Type
{
	public ES2_bool() : base(typeof(bool)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((bool)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadBoolean(); }
}

public sealed class ES2_byte : ES2Type
{
	public ES2_byte() : base(typeof(byte)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((byte)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadByte(); }
}

public sealed class ES2_sbyte : ES2Type
{
	public ES2_sbyte() : base(typeof(sbyte)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((sbyte)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadSByte(); }
}

public sealed class ES2_char : ES2Type
{
	public ES2_char() : base(typeof(char)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((char)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadChar(); }
}

public sealed class ES2_decimal : ES2Type
{
	public ES2_decimal() : base(typeof(decimal)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((decimal)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadDecimal(); }
}

public sealed class ES2_double : ES2Type
{
	public ES2_double() : base(typeof(double)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((double)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadDouble(); }
}

public sealed class ES2_float : ES2Type
{
	public ES2_float() : base(typeof(float)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((float)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadSingle(); }
}

public sealed class ES2_int : ES2Type
{
	public ES2_int() : base(typeof(int)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((int)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadInt32(); }
}

public sealed class ES2_uint : ES2Type
{
	public ES2_uint() : base(typeof(uint)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((uint)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadUInt32(); }
}

public sealed class ES2_long : ES2Type
{
	public ES2_long() : base(typeof(long)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((long)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadInt64(); }
}

public sealed class ES2_ulong : ES2Type
{
	public ES2_ulong() : base(typeof(ulong)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((ulong)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadUInt64(); }
}

public sealed class ES2_short : ES2Type
{
	public ES2_short() : base(typeof(short)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((short)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadInt16(); }
}

public sealed class ES2_ushort : ES2Type
{
	public ES2_ushort() : base(typeof(ushort)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((ushort)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadUInt16(); }
}

public sealed class ES2_string : ES2Type
{
	public ES2_string() : base(typeof(string)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write((string)data); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadString(); }
}

// Enums are kept as their underlying number.
public sealed class ES2_Enum : ES2Type
{
	public ES2_Enum() : base(typeof(Enum)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write(Convert.ToInt64(data)); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadInt64(); }
}

public sealed class ES2_Vector2 : ES2Type
{
	public ES2_Vector2() : base(typeof(Vector2)) { }
	public override void Write(object data, ES2Writer writer)
	{
		Vector2 v = (Vector2)data;
		writer.writer.Write(v.x);
		writer.writer.Write(v.y);
	}
	public override object Read(ES2Reader reader) { return new Vector2(reader.reader.ReadSingle(), reader.reader.ReadSingle()); }
}

public sealed class ES2_Rect : ES2Type
{
	public ES2_Rect() : base(typeof(Rect)) { }
	public override void Write(object data, ES2Writer writer)
	{
		Rect r = (Rect)data;
		writer.writer.Write(r.x);
		writer.writer.Write(r.y);
		writer.writer.Write(r.width);
		writer.writer.Write(r.height);
	}
	public override object Read(ES2Reader reader)
	{
		return new Rect(reader.reader.ReadSingle(), reader.reader.ReadSingle(), reader.reader.ReadSingle(), reader.reader.ReadSingle());
	}
}

// A texture is kept by its size; the stand-in engine's textures carry no pixels.
public sealed class ES2_Texture2D : ES2Type
{
	public ES2_Texture2D() : base(typeof(Texture2D)) { }
	public override void Write(object data, ES2Writer writer)
	{
		Texture2D texture = (Texture2D)data;
		writer.writer.Write(texture.width);
		writer.writer.Write(texture.height);
	}
	public override object Read(ES2Reader reader) { return new Texture2D(reader.reader.ReadInt32(), reader.reader.ReadInt32()); }
}

// Registered by ES2Init, saved by no job: these only exist.
public abstract class ES2UnsavedType : ES2Type
{
	protected ES2UnsavedType(Type type) : base(type) { }
	public override void Write(object data, ES2Writer writer) { throw new NotSupportedException("ES2 stand-in: " + type.Name + " is not saved"); }
	public override object Read(ES2Reader reader) { throw new NotSupportedException("ES2 stand-in: " + type.Name + " is not saved"); }
}

public sealed class ES2_Vector3 : ES2UnsavedType { public ES2_Vector3() : base(typeof(Vector3)) { } }
public sealed class ES2_Vector4 : ES2UnsavedType { public ES2_Vector4() : base(typeof(Vector4)) { } }
public sealed class ES2_Quaternion : ES2UnsavedType { public ES2_Quaternion() : base(typeof(Quaternion)) { } }
public sealed class ES2_Mesh : ES2UnsavedType { public ES2_Mesh() : base(typeof(Mesh)) { } }
public sealed class ES2_Color : ES2UnsavedType { public ES2_Color() : base(typeof(Color)) { } }
public sealed class ES2_Color32 : ES2UnsavedType { public ES2_Color32() : base(typeof(Color32)) { } }
public sealed class ES2_Material : ES2UnsavedType { public ES2_Material() : base(typeof(Material)) { } }
public sealed class ES2_Bounds : ES2UnsavedType { public ES2_Bounds() : base(typeof(Bounds)) { } }
public sealed class ES2_Transform : ES2UnsavedType { public ES2_Transform() : base(typeof(Transform)) { } }
public sealed class ES2_BoxCollider : ES2UnsavedType { public ES2_BoxCollider() : base(typeof(BoxCollider)) { } }
public sealed class ES2_CapsuleCollider : ES2UnsavedType { public ES2_CapsuleCollider() : base(typeof(CapsuleCollider)) { } }
public sealed class ES2_SphereCollider : ES2UnsavedType { public ES2_SphereCollider() : base(typeof(SphereCollider)) { } }
public sealed class ES2_MeshCollider : ES2UnsavedType { public ES2_MeshCollider() : base(typeof(MeshCollider)) { } }
public sealed class ES2_Matrix4x4 : ES2UnsavedType { public ES2_Matrix4x4() : base(typeof(Matrix4x4)) { } }
public sealed class ES2_BoneWeight : ES2UnsavedType { public ES2_BoneWeight() : base(typeof(BoneWeight)) { } }
public sealed class ES2_SkinnedMeshRenderer : ES2UnsavedType { public ES2_SkinnedMeshRenderer() : base(typeof(SkinnedMeshRenderer)) { } }
