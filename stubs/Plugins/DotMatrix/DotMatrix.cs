// Stand-in for Leguar Dot Matrix (Unity Asset Store dot-matrix display): DotMatrix, Controller, TextCommand and Display_Sprite; the sign keeps what it was told to show. Not the asset's code.
using System.Collections.Generic;
using UnityEngine;

namespace Leguar.DotMatrix
{
    public class DotMatrix : MonoBehaviour
    {
        Controller controller;

        public Controller GetController()
        {
            if (controller == null) controller = new Controller();
            return controller;
        }
    }

    public class Controller
    {
        // every command given, oldest first; the last one is what the display shows
        public readonly List<TextCommand> Commands = new List<TextCommand>();

        public void AddCommand(TextCommand command) { Commands.Add(command); }

        public string CurrentText { get { return Commands.Count > 0 ? Commands[Commands.Count - 1]?.Text : null; } }
    }

    public class TextCommand
    {
        public string Text;

        public TextCommand(string text) { Text = text; }
    }

    public class Display_Sprite : MonoBehaviour
    {
        public void SetColor(int state, Color color) { }
    }
}
