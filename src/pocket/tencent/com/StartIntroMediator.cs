/*
 * Builds the StartIntroUI on registration; removal needs no cleanup because no listeners are
 * added.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class StartIntroMediator : Mediator
    {
        [Inject]
        public StartIntroUI View { get; set; }

        public override void OnRegister()
        {
            View.Initialize();
        }

        public override void OnRemove()
        {

        }

    }
}
