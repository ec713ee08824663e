/*
 * LoadPrefab looks up a GameObject under Resources "prefabs/" by name; fetch returns
 * defaultPrefab, null until assigned.
 */
using UnityEngine;

public abstract class PrefabProviderAbstract
{
    protected GameObject defaultPrefab;

    protected GameObject LoadPrefab(string name)
    {
        return Resources.Load<GameObject>("prefabs/" + name);
    }

    public GameObject fetch()
    {
        return defaultPrefab;
    }
}
