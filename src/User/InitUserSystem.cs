/*
 * At startup, loads the stored user id. If none is stored or it is empty, a new GUID is created
 * and saved. The id is then added to a new meta entity.
 */
using Entitas;
using System;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.User
{
    public class InitUserSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        [Inject] private readonly IStorageService _storage;

        public InitUserSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            string userId = _storage.GetString("tbs.meta.userId", null);

            CheckUserId(ref userId);

            _contexts.meta.CreateEntity().AddUserId(userId);
        }

        void CheckUserId(ref string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                userId = Guid.NewGuid().ToString();

                // Saving the id lets later launches reuse it.
                _storage.SetString("tbs.meta.userId", userId);
            }
        }
    }
}
