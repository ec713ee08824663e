/*
 * Builds a booster-type-to-sprite map once injection completes. For each BoosterType value that
 * has an IHandBooster binding under that type, it scans the sprites under
 * texture/Sprites/gameUISprites for one with the matching name. fetch returns null for types with
 * no binding or no sprite.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using strange.extensions.injector.api;

public class HandBoosterSpriteProvider
{
    private class HandBoosterTypeToSpriteMap : Dictionary<BoosterType, Sprite>
    {
    }

    private Array handBoosterTypes;
    private HandBoosterTypeToSpriteMap typeToSpriteMap;

    public HandBoosterSpriteProvider()
    {
        handBoosterTypes = Enum.GetValues(typeof(BoosterType));
        typeToSpriteMap = new HandBoosterTypeToSpriteMap();
    }

    [Inject]
    public IInjectionBinder injectionBinder { get; set; }

    [Inject]
    public AssetPathProvider assetPathProvider { get; set; }

    [PostConstruct]
    public bool init()
    {
        foreach (BoosterType handBoosterType in handBoosterTypes)
        {
            var binding = injectionBinder.GetBinding(typeof(IHandBooster), handBoosterType);
            if (binding != null)
            {
                // The sprite folder is loaded again for each bound type.
                Sprite[] handBoosterSprites = Resources.LoadAll<Sprite>(Path.Combine("texture/Sprites/gameUISprites", string.Empty));
                foreach(Sprite sprite in handBoosterSprites)
                {
                    if(sprite!=null)
                    {
                        string enumName = Enum.GetName(typeof(BoosterType), handBoosterType);
                        string spriteName = string.Format("hand_booster_{0}", enumName);
                        // For example, HUMMER gives "hand_booster_hummer", which must equal
                        // sprite.name exactly.
                        spriteName = spriteName.ToLower();
                        if (sprite.name == spriteName
                            && !typeToSpriteMap.ContainsKey(handBoosterType))
                        {
                            typeToSpriteMap.Add(handBoosterType, sprite);
                        }
                    }
                }
            }
        }
        // Always reports success, whether or not any sprite was found.
        return true;
    }

    public Sprite fetch(BoosterType handBoosterType)
    {
        Sprite sprite = null;
        typeToSpriteMap.TryGetValue(handBoosterType, out sprite);
        return sprite;
    }
}
