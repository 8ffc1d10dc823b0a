using Cyvizo.Game;
using UnityEngine;

namespace elvin.characters.elvin
{

    /// <summary>
    /// Base for all player states. Each one acts only on the Elvin passed to its constructor.
    /// </summary>
    public class ElvinState : State
    {
        protected Elvin elvin;
        //bueno basicamente va a hacer que todos los estados corran a elvin, no me pueden hacer correr a otro

        public ElvinState(Elvin elvin)
        {
            this.elvin = elvin;
        }
    }
}
