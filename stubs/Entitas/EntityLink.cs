// Replacement for Entitas.Unity's link between a GameObject and an entity, written from how this game calls it.
using UnityEngine;

namespace Entitas.Unity {

    /// <summary>Holds (and retains) the entity a GameObject stands for.</summary>
    public class EntityLink : MonoBehaviour {
        IEntity _entity;

        public IEntity entity { get { return _entity; } }

        /// <summary>
        /// The context argument is not kept in this stub, unlike Entitas.Unity's link, which stores
        /// it beside the entity.
        /// </summary>
        public void Link(IEntity entity, IContext context) {
            if (_entity != null) throw new EntitasException("Cannot link " + gameObject.name + " to " + entity + ": it is already linked to " + _entity + ".", "Unlink it first.");
            _entity = entity;
            _entity.Retain(this);
        }

        public void Unlink() {
            if (_entity == null) throw new EntitasException("Cannot unlink " + gameObject.name + ": it is not linked.", null);
            _entity.Release(this);
            _entity = null;
        }
    }

    public static class GameObjectExtension {
        public static EntityLink Link(this GameObject gameObject, IEntity entity, IContext context) {
            var link = gameObject.GetEntityLink();
            if (link == null) link = gameObject.AddComponent<EntityLink>();
            link.Link(entity, context);
            return link;
        }

        public static void Unlink(this GameObject gameObject) {
            var link = gameObject.GetEntityLink();
            if (link == null) throw new EntitasException("Cannot unlink " + gameObject.name + ": it has no link.", null);
            link.Unlink();
        }

        public static EntityLink GetEntityLink(this GameObject gameObject) { return gameObject.GetComponent<EntityLink>(); }
    }
}
