/*
 * Declares a preview element initialized from a skin entity and later updated with one.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface ISkinPreviewElement
    {
        void Init(MetaEntity skinEntity);
        void UpdateEntity(MetaEntity skinEntity);
    }
}
