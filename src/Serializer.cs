/*
 * Defines the serializable shapes for save data: a Save holds Pages, a Page holds Lines with
 * points, end colours and widths, and SaveFile lists one FileInfo per save. Vector3Serializer and
 * ColorSerializer copy Unity structs field by field. SaveDataBinder limits which types
 * BinaryFormatter may create when reading.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

[Serializable]
public class Vector3Serializer
{
    public float x;
    public float y;
    public float z;

    public void Fill(Vector3 v3)
    {
        x = v3.x;
        y = v3.y;
        z = v3.z;
    }
    public Vector3 V3
    {
        get { return new Vector3(x, y, z); }
        set { Fill(value); }
    }
}

[Serializable]
public class ColorSerializer
{
    public float r;
    public float g;
    public float b;
    public float a;

    public void Fill(Color cl)
    {
        r = cl.r;
        g = cl.g;
        b = cl.b;
        a = cl.a;

    }
    public Color Cl
    {
        get { return new Color(r, g, b, a); }
        set { Fill(value); }
    }

}

[Serializable]
public class Line
{
    public float startWidth;
    public float endWidth;
    public List<Vector3Serializer> positions = new List<Vector3Serializer>();
    public ColorSerializer startColor = new ColorSerializer();
    public ColorSerializer endColor = new ColorSerializer();
}

[Serializable]
public class Page
{
    public List<Line> lines = new List<Line>();
}

[Serializable]
public class Save
{
    public List<Page> pages = new List<Page>();
}

[Serializable]
public class SaveFile
{
    public List<FileInfo> fileList = new List<FileInfo>();
}
/// <summary>
/// Because this class is in the global namespace, the name FileInfo in Painter refers to it and not
/// to System.IO.FileInfo.
/// </summary>
[Serializable]
public class FileInfo
{
    public int mainVersion;
    public int subVersion;
    public int releaseNum;
    public string fileName;
    public string picName;
}

// 只允许存档数据类型被反序列化
public sealed class SaveDataBinder : SerializationBinder
{
    private static readonly HashSet<Type> allowedTypes = new HashSet<Type>
    {
        typeof(Save), typeof(Page), typeof(Line), typeof(Vector3Serializer),
        typeof(ColorSerializer), typeof(SaveFile), typeof(FileInfo)
    };

    public override Type BindToType(string assemblyName, string typeName)
    {
        // A type that cannot be resolved, or is not allowed, makes this throw, and the exception
        // stops deserialization.
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type != null && IsAllowed(type))
        {
            return type;
        }
        throw new SerializationException("Unexpected type in save data: " + typeName);
    }

    private static bool IsAllowed(Type type)
    {
        // Arrays and List<T> are allowed when their element type is. For example, List<Page>
        // passes, while List<object> fails because object is neither primitive, string nor listed.
        if (type.IsArray)
        {
            return IsAllowed(type.GetElementType());
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            return IsAllowed(type.GetGenericArguments()[0]);
        }
        return type.IsPrimitive || type == typeof(string) || allowedTypes.Contains(type);
    }
}
