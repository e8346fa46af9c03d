// The start: loads the first scene, then runs typed commands and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SpriterDotNetUnity;

Player.Start();
Console.WriteLine(Player.Screen());
string line;
// ReadLine returns null at the end of input, which ends the loop; every command, known or not, is
// followed by a fresh screen.
while ((line = Console.ReadLine()) != null)
{
    Player.Do(line);
    Console.WriteLine(Player.Screen());
}

public static class Player
{
    public static void Start()
    {
        // Registering has to come first: the scene is looked up by name when the frame ends, and a
        // name with no builder leaves an empty scene.
        Scenes.Register();
        SceneManager.LoadScene("scn_mask");
        // The scene loads at the end of the first frame and starts in the second.
        Engine.Run(2 / 30f);
    }

    public static void Do(string command)
    {
        // Split with a count of 2 keeps all text after the first space as one argument, so an
        // object name with spaces stays whole.
        string[] words = command.Trim().Split(' ', 2);
        if (words[0] == "click")
        {
            // Only active objects are searched and the first with that name wins; if no such
            // object or Button is found, the click does nothing.
            Engine.ActiveObjects.FirstOrDefault(o => o.name == words[1])?.GetComponent<Button>()?.onClick.Invoke();
        }
        else if (words[0] == "drag" && UnityEngine.Object.FindObjectOfType<PageView>() is PageView page)
        {
            page.OnBeginDrag(new PointerEventData());
            // A drag is imitated by moving the scroll position, clamped to 0..1, between the begin
            // and end calls.
            page.GetComponent<ScrollRect>().horizontalNormalizedPosition = Math.Clamp(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 1);
            page.OnEndDrag(new PointerEventData());
        }
        else if (words[0] == "wait")
        {
            // For example, wait 1.9 runs Math.Round(1.9 / (1/30)) = 57 frames.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
    }

    public static string Screen()
    {
        string screen = "[" + SceneManager.GetActiveScene().name + "]";
        foreach (GameObject obj in Engine.ActiveObjects)
        {
            // An empty Text still wins over the sprite, since ?? only skips nulls, so such an
            // object is left off the screen.
            string shown = obj.GetComponent<Text>()?.text ?? obj.GetComponent<Image>()?.sprite?.name ?? obj.GetComponent<SpriterDotNetBehaviour>()?.Animator.CurrentAnimation;
            if (!string.IsNullOrEmpty(shown))
            {
                screen += "\n" + obj.name + ": " + shown;
            }
        }
        return screen;
    }
}
