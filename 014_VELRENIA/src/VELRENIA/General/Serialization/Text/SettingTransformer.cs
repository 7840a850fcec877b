/*
 * Rewrites groups of indexed setting keys in each section through a list of ITransformSettings.
 * For each transformation, keys matching its DisectRegex are split into element, index and
 * property, gathered per element in index order, and handed to Transform. The output pairs are
 * written to the section only after every transformation has run on it. Matched keys are removed,
 * so a later transformation in the same section sees neither them nor the earlier output.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VELRENIA.General.Serialization.Text {
    public static class SettingTransformer {
        public static void Transform(Dictionary<string, Dictionary<string, string>> nSettings, ITransformSettings[] nTransformations) {
            foreach (string eSection in nSettings.Keys) {
                Dictionary<string, string> lTransformations = new Dictionary<string, string>();
                foreach (ITransformSettings eTransforms in nTransformations)
                {
                    Dictionary<string, Dictionary<int, Dictionary<string, string>>> lTransformMaterials
                        = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
                    List<string> lPartsToRemove = new List<string>();
                    foreach (var ePair in nSettings[eSection])
                    {
                        Match lMatch = eTransforms.DisectRegex.Match(ePair.Key);
                        if (lMatch.Success)
                        {
                            try
                            {
                                string lElementName = lMatch.Groups["element"].Value;
                                // A missing or non-numeric index throws here, and the empty catch
                                // skips the key. That key stays in the section, because it never
                                // reaches lPartsToRemove.
                                int lIndex = Convert.ToInt32(lMatch.Groups["index"].Value);
                                string lPropertyName = lMatch.Groups["property"].Value;
                                if (!lTransformMaterials.ContainsKey(lElementName))
                                {
                                    lTransformMaterials[lElementName] = new Dictionary<int, Dictionary<string, string>>();
                                }
                                if (!lTransformMaterials[lElementName].ContainsKey(lIndex))
                                {
                                    lTransformMaterials[lElementName][lIndex]
                                        = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                                }
                                // A repeated element, index and property combination overwrites
                                // the earlier value.
                                lTransformMaterials[lElementName][lIndex][lPropertyName] = ePair.Value;
                                lPartsToRemove.Add(ePair.Key);
                            }
                            catch { }
                        }
                    }

                    foreach (string eKey in lTransformMaterials.Keys)
                    {
                        List<Dictionary<string, string>> lMaterials = new List<Dictionary<string, string>>();
                        List<int> lIndices = new List<int>();
                        foreach (int i in lTransformMaterials[eKey].Keys) lIndices.Add(i);
                        // Indices are sorted and gaps are dropped: indices 5, 1, 3 give a
                        // three-item list ordered 1, 3, 5, so list positions are not the original
                        // indices.
                        lIndices.Sort();
                        foreach (int i in lIndices)
                        {
                            lMaterials.Add(lTransformMaterials[eKey][i]);
                        }
                        foreach (var ePair in eTransforms.Transform(eKey, lMaterials))
                        {
                            // A later output with the same key overwrites an earlier one, across
                            // all elements and transformations of this section.
                            lTransformations[ePair.Key] = ePair.Value;
                        }
                    }

                    // Removal waits until enumeration of the section has finished, because
                    // changing a dictionary while enumerating it throws.
                    foreach (string eKey in lPartsToRemove) nSettings[eSection].Remove(eKey);
                }
                // Outputs are written last and replace any existing key of the same name.
                foreach (var ePair in lTransformations) nSettings[eSection][ePair.Key] = ePair.Value;
            }
        }
    }
}
