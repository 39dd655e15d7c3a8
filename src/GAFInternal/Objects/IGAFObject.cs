/*
 * Declares a GAF object with ID, name, type and implementation, equatable to other objects. It can
 * reload, update to a state with a refresh flag, and clean up.
 */
using System;
using GAFInternal.Data;

namespace GAFInternal.Objects
{
    public interface IGAFObject : IEquatable<IGAFObject>
    {
        uint objectID { get; }
        string name { get; }
        GAFObjectType type { get; }

        IGAFObjectImpl impl { get; }

        void reload();
        void updateToState(GAFObjectStateData _State, bool _Refresh );
        void cleanUp();
    }
}
