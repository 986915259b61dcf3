/*
 * Zenject installer that binds the scene's audio objects: the UI sound component, the master
 * mixer, the audio sources and two clips. It also binds single shared instances of the sounds,
 * effects and music services.
 */
using UnityEngine;
using UnityEngine.Audio;
using Zenject;

namespace Zalvevex
{
    public class SoundsMonoInstaller : MonoInstaller
    {
        public UISound ui;
        public AudioMixer masterMixer;
        public AudioSource ingameMusicAudioSource;
        public AudioSource menuMusicAudioSource;
        public AudioSource sfxAudioSource;
        public AudioSource biomeAmbientAudioSource;
        public AudioSource clockAudioSource;
        public AudioClip currencySpentSound;
        public AudioClip reviveEndSound;
        public AudioSource fireLoopAudioSource;

        public override void InstallBindings()
        {
            Container.BindInstance(ui);
            
            // These ids must match the Inject(Id = ...) attributes of the consumers. SfxService
            // asks for sfx, biomeambient and fireloop, so renaming one here breaks its injection.
            Container.BindInstance(ingameMusicAudioSource).WithId("ingame");
            Container.BindInstance(menuMusicAudioSource).WithId("menu");
            Container.BindInstance(sfxAudioSource).WithId("sfx");
            Container.BindInstance(biomeAmbientAudioSource).WithId("biomeambient");
            Container.BindInstance(clockAudioSource).WithId("clock");
            Container.BindInstance(currencySpentSound).WithId("CurrencySound");
            Container.BindInstance(fireLoopAudioSource).WithId("fireloop");


            // Bound by id like the sources, so a consumer must request it with the id reviveend.
            Container.BindInstance(reviveEndSound).WithId("reviveend");

            // AsSingle gives one instance per container, so all consumers share each service's
            // state, such as SfxService's ambient flag.
            Container.Bind<SoundsService>().AsSingle();
            Container.Bind<Sound.SfxService>().AsSingle();
            Container.Bind<Sound.MusicService>().AsSingle();
            
            Container.BindInstance(masterMixer);
        }
    }
}
