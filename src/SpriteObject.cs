/*
 * Keeps named sprite states in insertion order, each listing the part keys shown in it; lookups
 * compare names exactly, case included, and take the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class SpriteObject
{
    public List<SpriteState> States = new List<SpriteState>();

    public IEnumerable<string> GetAllkeys()
    {
        return States.Select(x => x.StateName);
    }

    public bool HasState(string name)
    {
        return GetState(name) != null;
    }

    public SpriteState GetState(string name)
    {
        return States.FirstOrDefault(x => x.StateName == name);
    }

    public bool TryAddState(string name, string[] keys)
    {
        // Null, empty, whitespace or taken names give false and leave the list unchanged.
        if (string.IsNullOrWhiteSpace(name) || HasState(name))
        {
            return false;
        }
        States.Add(new SpriteState { StateName = name, ActiveSpriteKeys = keys });
        return true;
    }

    public bool AddOrUpdateState(string name, string[] keys)
    {
        var state = GetState(name);
        if (state == null)
        {
            // A blank new name makes this return false as well.
            return TryAddState(name, keys);
        }
        state.ActiveSpriteKeys = keys;
        return true;
    }
}

[Serializable]
public class SpriteState
{
    public string StateName;
    public string[] ActiveSpriteKeys;
}
