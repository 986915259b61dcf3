/*
 * Injects each listed Currency asset immediately, which fills fields such as _contexts and
 * _locService, then binds AdCurrencyService as a singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Installers/Currencies")]
    public class CurrenciesInstaller : ScriptableObjectInstaller
    {
        public List<Currency> currenciesConfigs;
        
        public override void InstallBindings()
        {
            foreach (var currency in currenciesConfigs)
            {
                Container.Inject(currency);
            }

            Container.Bind<AdCurrencyService>().AsSingle();
        }
    }
}
