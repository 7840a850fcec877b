/*
 * Operators and property kinds that the match criteria refer to. The operator values are distinct
 * bits and so can be combined, though MatchTypeCollection uses them singly as keys.
 */
using System;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects
{
    [Flags]
    public enum MatchOpperator
    {
        Equals = 0x1,
        NotEquals = 0x2,
        GreaterThan = 0x4,
        LessThan = 0x8,
        Like = 0x10
    }

    public enum PropertyMatchDefinition
    {
        barcode,
        itemnr,
        department,
        combination,
        possiblecombination,
        hitcombination,
        agelimit,
        price,
        selfscanevent,
        ibeacon
    }
}
