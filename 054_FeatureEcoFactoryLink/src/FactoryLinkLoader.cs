/*
 * Fills a factory-link view model from the cloud database. The public Populate checks the model's
 * type. The private overload then copies each luminaire type's id and version into the model's
 * list and sorts it. It flags missing or stale data, preselects the first entry and runs
 * validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeatureEcoFactoryLink;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

internal static class FactoryLinkLoader
{
    private const int OUTDATED_DAYS = 7;

    internal static void Populate(IDeviceProperties properties, FeatureViewModel model)
    {
        // A null model throws ArgumentException and a model of any other type throws
        // InvalidCastException, so the private overload only receives a FactoryLinkViewModel.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (!(model is FactoryLinkViewModel featureViewModel))
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        Populate(properties, featureViewModel);
    }

    private static void Populate(IDeviceProperties properties, FactoryLinkViewModelData model)
    {
        // Without device properties nothing is loaded and validation is not run either.
        if (properties == null)
        {
            return;
        }

        List<LuminaireType> luminaireDescriptions = null;
        if (model.CloudDbHandler != null)
        {
            luminaireDescriptions = model.CloudDbHandler.GetLuminaireTypes();
            foreach (var luminaireType in luminaireDescriptions)
            {
                model.Luminaires.Add(new Tuple<string, string>(luminaireType.IdLuminaire12Nc, luminaireType.LuminaireVersion));
            }

            // Orders by id, then by version, both ordinally: ("A","2") and ("A","10") end up with
            // "10" first, because '1' sorts below '2'.
            model.Luminaires.Sort((x, y) => string.Compare(x.Item1, y.Item1, StringComparison.Ordinal) != 0 ? string.Compare(x.Item1, y.Item1, StringComparison.Ordinal) : string.Compare(x.Item2, y.Item2, StringComparison.Ordinal));
        }

        // Without database rows the flag comes from configuration alone; otherwise it is set once
        // the newest CreateDate is at least the configured number of days old.
        model.DataFailure = luminaireDescriptions == null || !luminaireDescriptions.Any()
            ? ConfigurationValues.lg(0) != 0
            : (DateTime.Now - luminaireDescriptions.Max(l => l.CreateDate)).TotalDays >= ConfigurationValues.ra(0);

        // The first sorted entry becomes the default selection.
        if (model.Luminaires.Any())
        {
            model.Luminaire.Value = model.Luminaires.First().Item1;
            model.LuminaireVersion.Value = model.Luminaires.First().Item2;
        }

        model.Validate();
    }
}
