/*
 * Builds a three-part knight, opens the manager's inspector and redraws it once per console line,
 * printing the parts left active after each pass.
 */
using System;
using System.Linq;
using UnityEditor;
using UnityEngine;

var knight = new GameObject("Knight");
foreach (var part in new[] { "Body", "Hat", "Sword" })
{
    new GameObject(part).transform.SetParent(knight.transform);
}
var manager = new PartialSpriteManager { PartialSpriteSource = knight };
var editor = Editor.CreateEditor(manager);
// The first pass runs with empty input; the end of console input ends the loop.
for (var input = ""; input != null; input = Console.ReadLine())
{
    GUI.Input = input;
    editor.OnInspectorGUI();
    var active = knight.transform.Cast<Transform>().Where(x => x.gameObject.activeSelf);
    Console.WriteLine("Scene: " + string.Join(", ", active.Select(x => x.name)));
}
