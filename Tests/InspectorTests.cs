/*
 * Replays scripted inputs through the manager's inspector and checks the printed controls, the
 * active children and the stored states. xUnit makes a fresh instance per test, so each test
 * starts with a new Body, Hat and Sword knight and no states.
 */
using System;
using System.IO;
using System.Linq;
using UnityEditor;
using UnityEngine;
using Xunit;

public class InspectorTests
{
    GameObject knight = new GameObject("Knight");
    PartialSpriteManager manager = new PartialSpriteManager();
    PartialSpriteManagerEditor editor;

    public InspectorTests()
    {
        foreach (var part in new[] { "Body", "Hat", "Sword" })
        {
            new GameObject(part).transform.SetParent(knight.transform);
        }
        manager.PartialSpriteSource = knight;
        editor = (PartialSpriteManagerEditor)Editor.CreateEditor(manager);
    }

    /// <summary>
    /// Each input is one redraw, so ticking a part and pressing a button need separate entries; the
    /// text printed by all the redraws together is returned.
    /// </summary>
    string Pass(params string[] inputs)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var input in inputs)
        {
            GUI.Input = input;
            editor.OnInspectorGUI();
        }
        return output.ToString();
    }

    string Scene() => string.Join(", ", knight.transform.Cast<Transform>().Where(x => x.gameObject.activeSelf).Select(x => x.name));

    [Fact]
    public void TickingPartsPreviewsThem()
    {
        Assert.Contains("[x] Hat", Pass("Hat", "Sword"));
        Assert.Equal("Hat, Sword", Scene());
    }

    [Fact]
    public void CreateStoresTickedPartsAndRefusesBlankOrTakenNames()
    {
        // "=Idle" types Idle into the name field; the lone "=" empties it, so the second Create is
        // refused with an empty name between the two spaces of the message.
        var output = Pass("Hat", "=Idle", "Create new state", "=", "Create new state");
        Assert.Contains("State Idle Added", output);
        Assert.Contains("State  Already exists.", output);
        Assert.Equal(new[] { "Idle" }, manager.SpriteObject.GetAllkeys());
        Assert.Equal(new[] { "Hat" }, manager.SpriteObject.GetState("Idle").ActiveSpriteKeys);
        Assert.False(manager.SpriteObject.TryAddState("Idle", new string[0]));
    }

    [Fact]
    public void PickLoadsStateInAnyKeyOrderAndUpdateStoresTicks()
    {
        // The keys are stored as Sword, Body, which differs from the child order, so the test
        // shows that picking the state still ticks both.
        manager.SpriteObject.TryAddState("Attack", new[] { "Sword", "Body" });
        Pass("Attack");
        Assert.True(editor.layerToggles["Body"] && editor.layerToggles["Sword"]);
        Assert.Equal("Body, Sword", Scene());
        Assert.Contains("<Update state>", Pass("Hat", "Update state"));
        Assert.Equal(new[] { "Body", "Hat", "Sword" }, manager.SpriteObject.GetState("Attack").ActiveSpriteKeys);
    }

    [Fact]
    public void WithoutSourceNoPartsAreDrawnAndChangeIsKept()
    {
        manager.PartialSpriteSource = null;
        // It is set beforehand so that the last assert shows the inspector keeps an outer change
        // flag instead of clearing it.
        GUI.changed = true;
        Assert.DoesNotContain("Hat", Pass("Hat"));
        Assert.True(GUI.changed);
    }
}
