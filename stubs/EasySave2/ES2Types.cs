// Stand-in for the Easy Save 2 plug-in (ES2), not the real one: the ES2Type classes that the
// game's ES2Init registers. The plain values and the parts of a Sprite (Texture2D, Rect, Vector2,
// float) are written and read for real; the engine types no job saves only exist, and refuse.
using System;
using System.IO;
using UnityEngine;

// A value written and read straight through the binary stream.
public abstract class ES2ValueType<T> : ES2Type
{
	private readonly Action<BinaryWriter, T> write;
	private readonly Func<BinaryReader, T> read;

	protected ES2ValueType(Action<BinaryWriter, T> write, Func<BinaryReader, T> read) : base(typeof(T))
	{
		this.write = write;
		this.read = read;
	}

	public override void Write(object data, ES2Writer writer) { write(writer.writer, (T)data); }
	public override object Read(ES2Reader reader) { return read(reader.reader); }
}

public sealed class ES2_bool : ES2ValueType<bool> { public ES2_bool() : base((w, v) => w.Write(v), r => r.ReadBoolean()) { } }
public sealed class ES2_byte : ES2ValueType<byte> { public ES2_byte() : base((w, v) => w.Write(v), r => r.ReadByte()) { } }
public sealed class ES2_sbyte : ES2ValueType<sbyte> { public ES2_sbyte() : base((w, v) => w.Write(v), r => r.ReadSByte()) { } }
public sealed class ES2_char : ES2ValueType<char> { public ES2_char() : base((w, v) => w.Write(v), r => r.ReadChar()) { } }
public sealed class ES2_decimal : ES2ValueType<decimal> { public ES2_decimal() : base((w, v) => w.Write(v), r => r.ReadDecimal()) { } }
public sealed class ES2_double : ES2ValueType<double> { public ES2_double() : base((w, v) => w.Write(v), r => r.ReadDouble()) { } }
public sealed class ES2_float : ES2ValueType<float> { public ES2_float() : base((w, v) => w.Write(v), r => r.ReadSingle()) { } }
public sealed class ES2_int : ES2ValueType<int> { public ES2_int() : base((w, v) => w.Write(v), r => r.ReadInt32()) { } }
public sealed class ES2_uint : ES2ValueType<uint> { public ES2_uint() : base((w, v) => w.Write(v), r => r.ReadUInt32()) { } }
public sealed class ES2_long : ES2ValueType<long> { public ES2_long() : base((w, v) => w.Write(v), r => r.ReadInt64()) { } }
public sealed class ES2_ulong : ES2ValueType<ulong> { public ES2_ulong() : base((w, v) => w.Write(v), r => r.ReadUInt64()) { } }
public sealed class ES2_short : ES2ValueType<short> { public ES2_short() : base((w, v) => w.Write(v), r => r.ReadInt16()) { } }
public sealed class ES2_ushort : ES2ValueType<ushort> { public ES2_ushort() : base((w, v) => w.Write(v), r => r.ReadUInt16()) { } }
public sealed class ES2_string : ES2ValueType<string> { public ES2_string() : base((w, v) => w.Write(v), r => r.ReadString()) { } }

public sealed class ES2_Vector2 : ES2ValueType<Vector2>
{
	public ES2_Vector2() : base((w, v) => { w.Write(v.x); w.Write(v.y); }, r => new Vector2(r.ReadSingle(), r.ReadSingle())) { }
}

public sealed class ES2_Rect : ES2ValueType<Rect>
{
	public ES2_Rect() : base((w, v) => { w.Write(v.x); w.Write(v.y); w.Write(v.width); w.Write(v.height); },
		r => new Rect(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle())) { }
}

// A texture is kept by its size; the stand-in engine's textures carry no pixels.
public sealed class ES2_Texture2D : ES2ValueType<Texture2D>
{
	/// <summary>
	/// Only width and height are stored, so a loaded texture is a blank one of the same size,
	/// unlike Easy Save 2, which stores the texture's image.
	/// </summary>
	public ES2_Texture2D() : base((w, v) => { w.Write(v.width); w.Write(v.height); }, r => new Texture2D(r.ReadInt32(), r.ReadInt32())) { }
}

// Enums are kept as their underlying number.
public sealed class ES2_Enum : ES2Type
{
	public ES2_Enum() : base(typeof(Enum)) { }
	public override void Write(object data, ES2Writer writer) { writer.writer.Write(Convert.ToInt64(data)); }
	public override object Read(ES2Reader reader) { return reader.reader.ReadInt64(); }
}

// Registered by ES2Init, saved by no job: these only exist.
public abstract class ES2UnsavedType : ES2Type
{
	protected ES2UnsavedType(Type type) : base(type) { }
	public override void Write(object data, ES2Writer writer) { throw new NotSupportedException("ES2 stand-in: " + type.Name + " is not saved"); }
	public override object Read(ES2Reader reader) { throw new NotSupportedException("ES2 stand-in: " + type.Name + " is not saved"); }
}

/// <summary>
/// These types throw on both save and load in this stub, unlike Easy Save 2, which writes and reads
/// them.
/// </summary>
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
