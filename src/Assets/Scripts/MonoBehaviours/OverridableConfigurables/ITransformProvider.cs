/*
 * Supplies a transform and an offset; TransformProviderLens aims at their sum.
 */
using UnityEngine;

namespace drameRix
{
    public interface ITransformProvider
    {
        Transform GetTransform();
        Vector3 Offset { get; }
    }
}
