using CommLayer;
using Utility;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;

internal abstract partial class FieldTaskTuningScriptBase : FeatureScript { }
