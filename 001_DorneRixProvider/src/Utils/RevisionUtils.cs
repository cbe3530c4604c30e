/*
 * Walks up the Parent chain from a container and reports whether it or any ancestor is a
 * RevisionContainer; a null container returns false.
 */
using MideLix.BcmLite;

namespace DorneRix.Provider.Utils;

public static class RevisionUtils
{
    public static bool ContainerIsInRevision(MarkupDataContainer container)
    {
        var current = container;

        while (current != null)
        {
            if (current is RevisionContainer)
            {
                return true;
            }
            current = current.Parent;
        }

        return false;
    }
}
