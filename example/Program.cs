using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// the start: the first scene with src/ as the data folder, then each CALL with a frame after it
/// </summary>
public static class Program
{
    const float FrameLength = 0.1f;

    public static void Main(string[] args)
    {
        Application.dataPath = Path.GetFullPath("src");
        Application.identifier = "com.example.bubbleshooter";
        FirstScene.Load();

        foreach (var call in args)
        {
            Console.WriteLine("> " + call);
            try
            {
                Perform(call);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            Engine.Frame(FrameLength);
            PrintScreen();
        }
    }

    //wait:SECONDS, Type.Method, Type.Method:ARG or Type.Field=VALUE
    static void Perform(string call)
    {
        if (call.StartsWith("wait:"))
        {
            for (float waited = 0; waited < float.Parse(call.Substring(5), CultureInfo.InvariantCulture); waited += FrameLength)
                Engine.Frame(FrameLength);
            return;
        }

        int cut = call.IndexOfAny(new[] { ':', '=' });
        string member = cut < 0 ? call : call.Substring(0, cut);
        string arg = cut < 0 ? null : call.Substring(cut + 1);
        string typeName = member.Substring(0, member.LastIndexOf('.'));
        string name = member.Substring(typeName.Length + 1);
        var type = typeof(ProjectSelector).Assembly.GetTypes().First(t => t.FullName == typeName || t.Name == typeName);
        var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true).FirstOrDefault(type.IsInstanceOfType);

        if (cut > 0 && call[cut] == '=')
        {
            var field = type.GetField(name);
            field.SetValue(target, Parse(arg, field.FieldType));
            return;
        }

        var method = type.GetMethod(name);
        var values = method.GetParameters().Select((p, i) => i == 0 && arg != null ? Parse(arg, p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : null);
        var result = method.Invoke(method.IsStatic ? null : target, values.ToArray());
        if (result != null)
            Console.WriteLine(result);
    }

    static object Parse(string value, Type type)
    {
        return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    //every active object with a text or a sprite
    static void PrintScreen()
    {
        Console.WriteLine("-- screen --");
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(text.name + ": " + text.text);
        foreach (var renderer in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
            Console.WriteLine(renderer.name + ": " + renderer.sprite.name + " " + renderer.color);
    }
}
