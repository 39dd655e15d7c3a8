/*
 * Declares the internal mask contract: a stencil ID, materials keyed by string, an update call,
 * and registering or unregistering masked objects.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GAFInternal.Objects
{
    internal interface IGAFMaskInternal
    {
        int stencilID { get; }
        Dictionary<string, Material> materials { get; }

        void update();
        void registerMaskedObject(IGAFMaskedInternal _Masked);
        void unregisterMaskedObject(IGAFMaskedInternal _Masked);
    }
}
