/*
 * Runs the game without a player's screen, driven by text commands from standard input. It loads
 * saved preferences, builds scene 0 and then moves the engine forward only in fixed steps of
 * Frame. Each input line becomes one action. call runs a public method found by reflection on an
 * active object's components. drag injects one horizontal touch. wait runs frames for a span of
 * seconds. show prints the scene's texts or one object's state. Preferences are written back only
 * when input ends.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads Main, runs the frame loop and reads the player's commands, one a line:
/// call OBJECT METHOD [ARG], drag DX, wait SECONDS, show [OBJECT].
/// </summary>
public static class Program
{
    /// <summary>
    /// One step of 1/60 second. Every Engine.Step gets exactly this, and wait turns seconds into a
    /// count of these steps.
    /// </summary>
    public const float Frame = 1f / 60f;

    public static void Main()
    {
        // Saved values are loaded before any scene is built, so the scripts of the first scene can
        // already find them.
        PlayerPrefs.Load("PlayerPrefs.txt");
        Scenes.Register();
        // Index 0 is Main, by the order in which Scenes.Register registers the scenes.
        SceneManager.LoadScene(0);
        // Two frames run before the first command is read, as after each call, so the new scene
        // has already stepped when it is inspected.
        Engine.Step(Frame);
        Engine.Step(Frame);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries makes runs of spaces act as one. So "call A B x  y" passes the
            // argument "x y", with the words joined again by single spaces.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "call" && words.Length >= 3)
            {
                Call(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                Engine.Step(Frame);
                Engine.Step(Frame);
            }
            else if (words[0] == "drag" && words.Length == 2)
            {
                // One Moved touch at the fixed screen point (540, 1500), shifted DX horizontally,
                // for a single frame; for example, "drag -30" gives a delta of (-30, 0).
                Input.touches = new[] { new Touch { position = new Vector2(540f, 1500f), deltaPosition = new Vector2(Number(words[1]), 0f), phase = TouchPhase.Moved } };
                Engine.Step(Frame);
            }
            else if (words[0] == "wait" && words.Length == 2)
            {
                // Seconds are rounded to whole frames. "wait 1.5" gives 1.5 / (1/60) = 90 frames,
                // while "wait 0.005" gives 0.3, which rounds to 0, so no frame runs.
                for (int i = (int)Math.Round(Number(words[1]) / Frame); i > 0; i--)
                    Engine.Step(Frame);
            }
            else if (words[0] == "show")
            {
                Show(words.Length > 1 ? words[1] : null);
            }
            else
            {
                // This also catches a known command with the wrong number of words, such as "drag"
                // with no distance.
                Console.WriteLine("Unknown command: " + line);
            }
        }
        PlayerPrefs.Save();
    }

    static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same on any system locale. A word that is not a
        // number throws here, nothing catches it, and so the loop ends without saving.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Does what a button, toggle or slider does: calls the public method of the component, on the
    /// named active object, that has one, with its argument read as the parameter's type.
    /// </summary>
    static void Call(string objectName, string methodName, string argument)
    {
        // GameObject.Find returns only active objects, so a hidden menu can't be the target of a
        // call.
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Console.WriteLine("No active object named " + objectName);
            return;
        }
        foreach (Component component in target.GetComponents<Component>())
        {
            // Methods match by name and parameter count only. If a component has several such
            // overloads, the first one reflection returns is used.
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null)
                continue;
            try
            {
                // The argument text is converted to the parameter's type with the invariant
                // culture. For a float parameter, "0.5" becomes 0.5f; a type that can't be
                // converted ends in the catch below.
                method.Invoke(component, argument == null ? new object[0]
                    : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
            }
            catch (Exception e)
            {
                // Invoke wraps an exception thrown inside the method in another exception, so the
                // inner message is printed when there is one.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
            // Only the first component with a matching method is used, even when its call failed.
            return;
        }
        Console.WriteLine(objectName + " has no method " + methodName + (argument == null ? "()" : "(" + argument + ")"));
    }

    /// <summary>
    /// Without a name: the scene's name and each active Text. With one: that object and its
    /// components' plain public values.
    /// </summary>
    static void Show(string objectName)
    {
        if (objectName == null)
        {
            Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
            // Passing false leaves out inactive Text objects, so only visible-state texts are
            // listed.
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>(false))
                Console.WriteLine(text.name + ": " + text.text);
            return;
        }
        // This search includes inactive objects, unlike call, so hidden menus can still be
        // inspected; the first object with that name is shown.
        GameObject go = UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == objectName);
        if (go == null)
        {
            Console.WriteLine("No object named " + objectName);
            return;
        }
        Transform t = go.transform;
        Console.WriteLine(go.name + ": active " + go.activeInHierarchy + " (self " + go.activeSelf + "), position " + t.position
            + ", local position " + t.localPosition + ", rotation " + t.rotation + ", scale " + t.localScale + ", tag " + go.tag);
        foreach (Component component in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + component.GetType().Name);
            // Each level of the class chain, up to Component but not including it, lists only its
            // own members. This way each member is printed once and Component's own members are
            // skipped.
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (MemberInfo member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // Methods, events and indexed properties give null and print nothing.
                    object value = member is FieldInfo ? ((FieldInfo)member).GetValue(component)
                        : member is PropertyInfo && ((PropertyInfo)member).GetIndexParameters().Length == 0 ? ((PropertyInfo)member).GetValue(component) : null;
                    // Arrays and lists print only their count. Other object values, such as
                    // vectors or references, are skipped.
                    if (value is IList)
                        Console.WriteLine("    " + member.Name + ": " + ((IList)value).Count + " items");
                    else if (value != null && (value.GetType().IsPrimitive || value is string || value.GetType().IsEnum))
                        Console.WriteLine("    " + member.Name + ": " + Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
