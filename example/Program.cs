using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds scene 0, runs the frames and turns typed mouse commands into input.
Engine.LoadScene(0, Scene0.Build);
// The first frame runs every Start, so the first screen already shows the built scene.
Engine.RunFrame(Player.frameTime);
Console.Write(Player.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.Write(Player.Command(line) ? Player.Screen() : "commands: move X Y | click X Y | drag X1 Y1 X2 Y2 | wait SECONDS | restart\n\n");
}

public static class Player
{
    public const float frameTime = 0.1f;

    /// <summary>Carries out one typed command and runs the frames it needs; false for an unknown one.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Argument k goes to n[k - 1], since words[0] is the command name, so the last slot stays
        // unused.
        float[] n = new float[words.Length];
        for (int i = 1; i < words.Length; i++)
        {
            // A single argument that is not a number makes the whole command unknown. A dot is
            // always the decimal mark.
            if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]))
            {
                return false;
            }
        }
        // The key is the name plus the argument count, so "drag 1 2 3 4" gives "drag/4". An empty
        // line gives "/-1" and falls through to false.
        switch (words.FirstOrDefault() + "/" + (words.Length - 1))
        {
            case "move/2":
                Mouse(n[0], n[1], false);
                return true;
            case "click/2":
                Mouse(n[0], n[1], true);
                // The press comes on one frame and the release on the next, so GetMouseButtonDown
                // sees the button go down.
                Mouse(n[0], n[1], false);
                return true;
            case "drag/4":
                Mouse(n[0], n[1], true);
                // The button stays held while the mouse jumps to the end point, and is released
                // there.
                Mouse(n[2], n[3], true);
                Mouse(n[2], n[3], false);
                return true;
            case "wait/1":
                // Seconds round to whole frames: "wait 23" runs 230 frames.
                for (int i = 0; i < Math.Round(n[0] / frameTime); i++)
                {
                    Engine.RunFrame(frameTime);
                }
                return true;
            case "restart/0":
                // The curtain's restart button; the new scene starts on the frame after the load.
                UnityEngine.Object.FindObjectsOfType<GameControllerScript>()[0].RestartGame();
                Engine.RunFrame(frameTime);
                Engine.RunFrame(frameTime);
                return true;
        }
        return false;
    }

    private static void Mouse(float x, float y, bool leftButton)
    {
        Input.MoveMouse(x, y);
        Input.SetLeftButton(leftButton);
        Engine.RunFrame(frameTime);
    }

    /// <summary>What the screen shows: the texts, the animators' triggers and every shown sprite.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            screen.AppendLine(text.gameObject.name + ": " + text.text);
        }
        foreach (Animator animator in UnityEngine.Object.FindObjectsOfType<Animator>())
        {
            screen.AppendLine(animator.gameObject.name + " triggers: " + string.Join(", ", animator.triggers));
        }
        foreach (SpriteRenderer renderer in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
        {
            Vector3 at = renderer.transform.position;
            bool red = renderer.color.r == 1f && renderer.color.g == 0f && renderer.color.b == 0f;
            screen.AppendLine(FormattableString.Invariant($"{renderer.gameObject.name} [{renderer.gameObject.tag}] at {at.x} {at.y}: {renderer.sprite?.name}{(red ? " red" : "")}"));
        }
        return screen.AppendLine().ToString();
    }
}
