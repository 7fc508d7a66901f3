/*
 * Adds a custom Inspector for PartialSpriteManager that lets the user tick sprite parts on or off,
 * previews the ticked parts, and saves them as a named state on the sprite object or loads a saved
 * state back into the ticks. The layerToggles dictionary is the shared selection: the part
 * toggles, the state buttons and the state dropdown all read or overwrite it, and each preview is
 * rendered from the keys set to true. Only the default inspector is drawn until a
 * PartialSpriteSource is assigned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEditor;
using UnityEngine;

[CustomEditor(typeof(PartialSpriteManager))]
public class PartialSpriteManagerEditor : Editor
{
    /// <summary>
    /// Maps each part key to its ticked flag; a key not yet stored reads as false through
    /// TryGetValue, and the entries last only as long as this editor instance.
    /// </summary>
    public Dictionary<string, bool> layerToggles = new Dictionary<string, bool>();
    /// <summary>
    /// -1 means no state is chosen, so the popup starts empty and no "Selected State" label is
    /// drawn.
    /// </summary>
    int selectedIndex = -1;
    bool Changed;
    string StateNameText;
    string CurrentStateText;

    public override void OnInspectorGUI()
    {
        DrawDefaultInspector();

        GUILayout.Space(10);
        var partialManager = (PartialSpriteManager)target;
        if(partialManager.PartialSpriteSource == null)
        {
            return;
        }
        // This change check spans only the part toggles, so the preview is re-rendered only when
        // one of them is clicked.
        EditorGUI.BeginChangeCheck();
        var partsKeys = partialManager.GetAllPartsKeys().ToArray();
        var states = partialManager.SpriteObject.GetAllkeys().ToArray();

        // Display each part as a toggle
        GUILayout.Label("Available Parts:", EditorStyles.boldLabel);   
        foreach (var partKey in partsKeys)
        {
            layerToggles.TryGetValue(partKey, out bool toggled);
            // Toggle returns the new value; a ticked box writes true only when it was false, while
            // an unticked box writes false on every redraw.
            if(GUILayout.Toggle(toggled, partKey))
            {
                if(!toggled)
                    layerToggles[partKey] = true;
            }
            else
            {
                layerToggles[partKey] = false;
            }
        }
        if(EditorGUI.EndChangeCheck())
        {
            partialManager.RenderPreview(layerToggles.Where(x=>x.Value).Select(x=>x.Key).ToArray());
        }
        
        StateNameText = GUILayout.TextField(StateNameText);
        // A name that matches an existing state offers "Update state"; any other text offers
        // "Create new state".
        if(!string.IsNullOrWhiteSpace(StateNameText) && partialManager.SpriteObject.HasState(StateNameText))
        {
            if (GUILayout.Button("Update state", EditorStyles.miniButtonLeft) && !string.IsNullOrWhiteSpace(StateNameText))
            {
                if(partialManager.SpriteObject.AddOrUpdateState(StateNameText, layerToggles.Where(x => x.Value).Select(x => x.Key).ToArray()))
                {
                    Debug.Log($"State {StateNameText} Updated");
                }
            }
        }
        else if (GUILayout.Button("Create new state", EditorStyles.miniButtonLeft))
        {
            if(partialManager.SpriteObject.TryAddState(StateNameText,layerToggles.Where(x => x.Value).Select(x => x.Key).ToArray()))
            {
                Debug.Log($"State {StateNameText} Added");

            }
            else
            {
                Debug.Log($"State {StateNameText} Already exists.");
            }
        }
        GUILayout.Space(10);
        GUILayout.Label("Current State", EditorStyles.boldLabel);
        EditorGUI.BeginChangeCheck();
        // Display the current state and allow changes using a dropdown
        
        selectedIndex = EditorGUILayout.Popup("Select State", selectedIndex, states);

        if (selectedIndex >= 0)
        {
            GUILayout.Label($"Selected State: {states[selectedIndex]}", EditorStyles.helpBox);
        }

        // This check spans only the popup, so choosing a state rewrites every part toggle to match
        // that state's ActiveSpriteKeys.
        if (EditorGUI.EndChangeCheck())
        {
            // Update the toggles and the preview when the selected state changes
            var state = partialManager.SpriteObject.GetState(states[selectedIndex]);
            foreach (var partKey in partsKeys)
            {
                if(state.ActiveSpriteKeys.Contains(partKey))
                {
                    layerToggles[partKey] = true;
                }
                else
                {
                    layerToggles[partKey] = false;
                }
            }
            Debug.Log($"State {state.StateName} selected. updating preview and selection.");
            // Copying the state name into the text field makes the update button appear, so later
            // toggle changes can be saved back to this state.
            StateNameText = state.StateName;
            partialManager.RenderPreview(layerToggles.Where(x => x.Value).Select(x => x.Key).ToArray());

        }
        
    }
}
