// Stand-in for the Easy Save 2 plug-in (ES2), not the real one: a small working replacement.
// Every identifier ("name?tag=t") keeps its value in one file, ES2.dat, in
// Application.persistentDataPath, so saved values survive a restart. Each value is written and
// read by the ES2Type that ES2TypeManager.types holds for its type (the game's ES2Init fills it).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ES2
{
	private static string loadedPath;
	private static Dictionary<string, byte[]> store;

	public static void Save<T>(T data, string identifier)
	{
		MemoryStream stream = new MemoryStream();
		new ES2Writer(new BinaryWriter(stream)).Write<T>(data);
		Store()[identifier] = stream.ToArray();
		Flush();
	}

	public static T Load<T>(string identifier)
	{
		byte[] bytes;
		if (!Store().TryGetValue(identifier, out bytes))
			throw new InvalidOperationException("ES2: nothing saved as " + identifier);
		return new ES2Reader(new BinaryReader(new MemoryStream(bytes))).Read<T>();
	}

	public static bool Exists(string identifier)
	{
		return Store().ContainsKey(identifier);
	}

	public static void Delete(string identifier)
	{
		if (Store().Remove(identifier))
			Flush();
	}

	private static string FilePath()
	{
		return Path.Combine(Application.persistentDataPath, "ES2.dat");
	}

	// The file is read again whenever persistentDataPath points somewhere else.
	private static Dictionary<string, byte[]> Store()
	{
		string path = FilePath();
		if (store != null && loadedPath == path)
			return store;
		store = new Dictionary<string, byte[]>();
		loadedPath = path;
		if (File.Exists(path))
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
			{
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					string key = reader.ReadString();
					store[key] = reader.ReadBytes(reader.ReadInt32());
				}
			}
		}
		return store;
	}

	private static void Flush()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(FilePath()));
		using (BinaryWriter writer = new BinaryWriter(File.Create(FilePath())))
		{
			writer.Write(store.Count);
			foreach (KeyValuePair<string, byte[]> pair in store)
			{
				writer.Write(pair.Key);
				writer.Write(pair.Value.Length);
				writer.Write(pair.Value);
			}
		}
	}
}

public static class ES2TypeManager
{
	public static Dictionary<Type, ES2Type> types = new Dictionary<Type, ES2Type>();

	public static ES2Type GetES2Type(Type type)
	{
		ES2Type es2Type;
		if (types.TryGetValue(type.IsEnum ? typeof(Enum) : type, out es2Type))
			return es2Type;
		throw new NotSupportedException("ES2: no ES2Type registered for " + type);
	}
}

public abstract class ES2Type
{
	public Type type;
	public byte key;

	public ES2Type(Type type)
	{
		this.type = type;
	}

	public abstract void Write(object data, ES2Writer writer);

	public abstract object Read(ES2Reader reader);
}

public class ES2Writer
{
	public BinaryWriter writer;

	public ES2Writer(BinaryWriter writer)
	{
		this.writer = writer;
	}

	public void Write<T>(T data)
	{
		ES2TypeManager.GetES2Type(typeof(T)).Write(data, this);
	}
}

public class ES2Reader
{
	public BinaryReader reader;

	public ES2Reader(BinaryReader reader)
	{
		this.reader = reader;
	}

	public T Read<T>()
	{
		object value = ES2TypeManager.GetES2Type(typeof(T)).Read(this);
		return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : (T)value;
	}
}
