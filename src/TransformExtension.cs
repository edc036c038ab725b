using UnityEngine;

public static class TransformExtension
{
    /// <summary>
    /// Recursively finds a child of Transform by name
    /// </summary>
    /// <param name="aParent">The transform instance</param>
    /// <param name="aName">The name of the child to find</param>
    /// <returns>The transform or Null if not found</returns>
    public static Transform FindChildByRecursive(this Transform aParent, string aName)
    {
        var result = aParent.Find(aName);
        if (result != null)
            return result;
        // Direct children are matched before any deeper child. Deeper matches are searched
        // depth-first in sibling order, and the first one found is returned.
        foreach (Transform child in aParent)
        {
            result = child.FindChildByRecursive(aName);
            if (result != null)
                return result;
        }
        return null;
    }
}
