/*
 * Converts CANalyzer-side enum values into their SymbolAccess counterparts, disposes a batch of
 * symbol items, and tests FlexRay format versions and PDU model support on a network. Most
 * translators cast the source value to int and AND it with the union of the target members they
 * list. Source bits outside that union are dropped, and each kept bit is read as the target member
 * at the same bit position. TranslateBusType, TranslateBusTypes and TranslateEnvVarDataTypes map
 * differently, as noted at each. The network checks throw ArgumentNullException for a null network
 * before reading any of its properties, and no method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using Vector.CANalyzer;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// Every member is static and nothing is stored, so the methods can be called in any order.
    /// </summary>
    internal class SymbolAccessUtilities
    {
        /// <summary>
        /// Disposes each item in the sequence by casting it to IDisposable, so every element must
        /// implement that interface or the cast throws InvalidCastException.
        /// </summary>
        public static void DisposeSymbolAccessItems(IEnumerable<ISymbolItem> items)
        {
            if (items == null)
            {
                // A null sequence counts as nothing to dispose, so callers can pass an unset list
                // without checking it first.
                return;
            }

            // An exception from one item's cast or Dispose ends the loop, and the items after it
            // in the sequence are left undisposed.
            foreach (ISymbolItem item in items)
            {
                ((IDisposable)item).Dispose();
            }
        }

        /// <summary>
        /// Maps one bus value by exact match instead of by bit masking, so an input that combines
        /// several values matches no case and falls through to None.
        /// </summary>
        public static Vector.SymbolAccess.BusType TranslateBusType(Vector.CANalyzer.BusType busType)
        {
            switch (busType)
            {
                case Vector.CANalyzer.BusType.BUS_CAN:
                    return Vector.SymbolAccess.BusType.CAN;

                case Vector.CANalyzer.BusType.BUS_FLEXRAY:
                    return Vector.SymbolAccess.BusType.FlexRay;

                case Vector.CANalyzer.BusType.BUS_ETHERNET:
                    return Vector.SymbolAccess.BusType.Ethernet;

                case Vector.CANalyzer.BusType.BUS_AFDX:
                    return Vector.SymbolAccess.BusType.Afdx;
                    
                case Vector.CANalyzer.BusType.BUS_A429:
                    return Vector.SymbolAccess.BusType.A429;
                    
                default:
                    // Any value without a case of its own, unknown or newly added values included,
                    // becomes SymbolAccess BusType.None instead of throwing.
                    return Vector.SymbolAccess.BusType.None;
            }
        }

        /// <summary>
        /// Unlike the single-value translator above, this keeps every recognised flag, so
        /// CAN|Ethernet in gives VBusType.CAN|VBusType.Ethernet out.
        /// </summary>
        public static VBusType TranslateBusTypes(BusTypes busTypes)
        {
            // Starting from zero means an input with none of the six checked flags, or zero
            // itself, returns an empty VBusType.
            VBusType vBusTypes = 0;

            // The equality test requires all bits of the flag to be set, and each flag is checked
            // on its own, so their order does not change the result.
            if ((busTypes & BusTypes.CAN) == BusTypes.CAN)
            {
                vBusTypes |= VBusType.CAN;
            }

            if ((busTypes & BusTypes.LIN) == BusTypes.LIN)
            {
                vBusTypes |= VBusType.LIN;
            }

            if ((busTypes & BusTypes.FlexRay) == BusTypes.FlexRay)
            {
                vBusTypes |= VBusType.FlexRay;
            }

            if ((busTypes & BusTypes.Ethernet) == BusTypes.Ethernet)
            {
                vBusTypes |= VBusType.Ethernet;
            }

            if ((busTypes & BusTypes.Afdx) == BusTypes.Afdx)
            {
                vBusTypes |= VBusType.Afdx;
            }
            
            if ((busTypes & BusTypes.A429) == BusTypes.A429)
            {
                vBusTypes |= VBusType.A429;
            }
            
            // Source flags other than the six tested here are not carried into the result.
            return vBusTypes;
        }

        /// <summary>
        /// If dataTypes holds the bit at ASCII's position plus a bit at no listed position, only
        /// the ASCII bit survives the mask.
        /// </summary>
        public static VSignalDataType TranslateSignalDataTypes(SignalDataTypes dataTypes)
        {
            return (VSignalDataType)((int)dataTypes & (int)(VSignalDataType.ASCII | VSignalDataType.Binary | VSignalDataType.Raw | VSignalDataType.Physical | VSignalDataType.TableText));
        }

        public static VFrameFormats TranslateFrameFormats(FrameFormats frameFormats)
        {
            // Only the bits at the StandardFrame, ExtendedFrame and DontCare positions pass
            // through, so any other frame-format bits in the input disappear.
            return (VFrameFormats)((int)frameFormats & (int)(VFrameFormats.StandardFrame | VFrameFormats.ExtendedFrame | VFrameFormats.DontCare));
        }

        public static VEnvVarDataType TranslateEnvVarDataTypes(EnvVarDataTypes dataTypes)
        {
            // The shift moves source bits 4 and up down to target positions 0 and up before
            // masking, and the low four source bits are discarded. For example, a source bit with
            // value 0x10 becomes 0x01 and is kept only if 0x01 lies within the Float, Int, Data
            // and String union.
            return (VEnvVarDataType)(((int)dataTypes >> 4) & (int)(VEnvVarDataType.Float | VEnvVarDataType.Int | VEnvVarDataType.Data | VEnvVarDataType.String));
        }

        public static VEnvVarAccessType TranslateEnvVarAccessTypes(EnvVarAccessTypes accessTypes)
        {
            // Read and Write bits pass through unchanged and may both be set, while any other
            // access bits are cleared.
            return (VEnvVarAccessType)((int)accessTypes & (int)(VEnvVarAccessType.Read | VEnvVarAccessType.Write));
        }

        public static VSysVarDataType TranslateSysVarDataTypes(SysVarDataTypes dataTypes)
        {
            // The nine listed signed, unsigned and float widths make up the mask, so a source bit
            // at any other position yields no system-variable type.
            return (VSysVarDataType)((int)dataTypes & (int)(VSysVarDataType.Float
                                                            | VSysVarDataType.Int1
                                                            | VSysVarDataType.Int2
                                                            | VSysVarDataType.Int4
                                                            | VSysVarDataType.Int8
                                                            | VSysVarDataType.UInt1
                                                            | VSysVarDataType.UInt2
                                                            | VSysVarDataType.UInt4
                                                            | VSysVarDataType.UInt8));
        }

        public static VSysVarAnlyzLocalMode TranslateSysVarAnlyzLocalModes(SysVarAnlyzLocalModes anlyzLocalModes)
        {
            // Monitored, Enabled and Disabled bits are kept together if present, because the mask
            // removes only bits outside them and does not pick a single mode.
            return (VSysVarAnlyzLocalMode)((int)anlyzLocalModes & (int)(VSysVarAnlyzLocalMode.Monitored | VSysVarAnlyzLocalMode.Enabled | VSysVarAnlyzLocalMode.Disabled));
        }

        public static VSysVarAccessType TranslateSysVarAccessTypes(SysVarAccessTypes accessTypes)
        {
            // Same masking scheme as the environment-variable access translator, but it produces
            // the system-variable access enum.
            return (VSysVarAccessType)((int)accessTypes & (int)(VSysVarAccessType.Read | VSysVarAccessType.Write));
        }

        public static VParameterDataType TranslateParameterDataTypes(ParameterDataTypes dataTypes)
        {
            // The scalar and array variants of Integer, Float and Data all stay in the mask, so
            // array bits survive alongside scalar ones.
            return (VParameterDataType)((int)dataTypes & (int)(VParameterDataType.Integer
                                                               | VParameterDataType.Float
                                                               | VParameterDataType.Data
                                                               | VParameterDataType.IntegerArray
                                                               | VParameterDataType.FloatArray
                                                               | VParameterDataType.DataArray));
        }
        public static VParameterItemType TranslateParameterItemTypes(ParameterItemTypes itemTypes)
        {
            // Value, Array, String, Group and Function bits pass through, and all other item-type
            // bits are removed.
            return (VParameterItemType)((int)itemTypes & (int)(VParameterItemType.Value
                                                               | VParameterItemType.Array
                                                               | VParameterItemType.String
                                                               | VParameterItemType.Group
                                                               | VParameterItemType.Function));
        }

        public static Vector.SymbolAccess.VCtrlVarDataType TranslateCtrlVarDataTypes(CtrlVarDataTypes dataTypes)
        {
            // The target enum is written with its full namespace, and only the Float, Int,
            // Constant and Bool positions are kept.
            return (Vector.SymbolAccess.VCtrlVarDataType)((int)dataTypes & (int)(Vector.SymbolAccess.VCtrlVarDataType.Float
                                                                                | Vector.SymbolAccess.VCtrlVarDataType.Int
                                                                                | Vector.SymbolAccess.VCtrlVarDataType.Constant
                                                                                | Vector.SymbolAccess.VCtrlVarDataType.Bool));
        }

        public static Vector.SymbolAccess.VWaveformCurveType TranslateWaveformCurveTypes(WaveformCurveTypes curveTypes)
        {
            // Keeps only the Dependent, Independent, VariableOutput and VariableInput bit
            // positions of the curve types.
            return (Vector.SymbolAccess.VWaveformCurveType)((int)curveTypes & (int)(Vector.SymbolAccess.VWaveformCurveType.Dependent
                                                                                    | Vector.SymbolAccess.VWaveformCurveType.Independent
                                                                                    | Vector.SymbolAccess.VWaveformCurveType.VariableOutput
                                                                                    | Vector.SymbolAccess.VWaveformCurveType.VariableInput));
        }

        public static Vector.SymbolAccess.VCANdelaPrimitiveType TranslateDiagnosticsPrimitiveTypes(DiagnosticsPrimitiveTypes primitiveTypes)
        {
            // Service, Unit and Variable are the only primitive kinds whose bits can appear in the
            // result.
            return (Vector.SymbolAccess.VCANdelaPrimitiveType)((int)primitiveTypes & (int)(Vector.SymbolAccess.VCANdelaPrimitiveType.Service
                                                                                           | Vector.SymbolAccess.VCANdelaPrimitiveType.Unit
                                                                                           | Vector.SymbolAccess.VCANdelaPrimitiveType.Variable));
        }

        public static Vector.SymbolAccess.VCANdelaParameterDataType TranslateDiagnosticsParameterDataTypes(DiagnosticsParameterDataTypes dataTypes)
        {
            // Eight parameter data types make up the mask, and any diagnostics data-type bit
            // outside them is cleared.
            return (Vector.SymbolAccess.VCANdelaParameterDataType)((int)dataTypes & (int)(Vector.SymbolAccess.VCANdelaParameterDataType.Boolean
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.SignedDecimal
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.UnsignedDecimal
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.FloatingPoint
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.ASCII
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.Table
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.Array
                                                                                         | Vector.SymbolAccess.VCANdelaParameterDataType.HugeData));
        }

        public static Vector.SymbolAccess.VVEDataTypes TranslateVEDataTypes(FunctionBusVEDataTypes dataTypes)
        {
            // The mask spans all ten listed value-entity data types, so a value built only from
            // those flags comes through with no bits removed.
            return (Vector.SymbolAccess.VVEDataTypes)((int)dataTypes & (int)(Vector.SymbolAccess.VVEDataTypes.Unknown
                                                                             | Vector.SymbolAccess.VVEDataTypes.Physical
                                                                             | Vector.SymbolAccess.VVEDataTypes.Raw
                                                                             | Vector.SymbolAccess.VVEDataTypes.Table
                                                                             | Vector.SymbolAccess.VVEDataTypes.R3Lut
                                                                             | Vector.SymbolAccess.VVEDataTypes.Map
                                                                             | Vector.SymbolAccess.VVEDataTypes.Curve
                                                                             | Vector.SymbolAccess.VVEDataTypes.Axis
                                                                             | Vector.SymbolAccess.VVEDataTypes.Parameter
                                                                             | Vector.SymbolAccess.VVEDataTypes.Variable));
        }
        
        public static Vector.SymbolAccess.VValueEntityTypes TranslateVETypes(FunctionBusVETypes veTypes)
        {
            // The mask joins the nineteen listed value-entity kinds, and a bit at any other
            // position is dropped during translation.
            return (Vector.SymbolAccess.VValueEntityTypes)((int)veTypes & (int)(Vector.SymbolAccess.VValueEntityTypes.Unknown
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Value
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Array
                                                                                | Vector.SymbolAccess.VValueEntityTypes.String
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Adjustable
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Internal
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Calculated
                                                                                | Vector.SymbolAccess.VValueEntityTypes.SignalRef
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Group
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Switch
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Case
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Array2D
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Array3D
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Axis
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Curve
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Map
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Cuboid
                                                                                | Vector.SymbolAccess.VValueEntityTypes.CuboidPlane
                                                                                | Vector.SymbolAccess.VValueEntityTypes.Blob));
        }

        public static Vector.SymbolAccess.VFEPTypes TranslateFEPTypes(FunctionBusFEPTypes fepTypes)
        {
            // Masks to the five listed FEP types, which are the same five names the CO type
            // translator below uses, on a different target enum.
            return (Vector.SymbolAccess.VFEPTypes)((int)fepTypes & (int)(Vector.SymbolAccess.VFEPTypes.Unknown
                                                                         | Vector.SymbolAccess.VFEPTypes.Statement
                                                                         | Vector.SymbolAccess.VFEPTypes.SourceSink
                                                                         | Vector.SymbolAccess.VFEPTypes.Condition
                                                                         | Vector.SymbolAccess.VFEPTypes.Bitmask));
        }

        public static Vector.SymbolAccess.VFEPStates TranslateFEPStates(FunctionBusFEPStates fepStates)
        {
            // Ok, Unknown and NoDataAvailable are kept, and all other state bits are removed.
            return (Vector.SymbolAccess.VFEPStates)((int)fepStates & (int)(Vector.SymbolAccess.VFEPStates.Ok
                                                                           | Vector.SymbolAccess.VFEPStates.Unknown
                                                                           | Vector.SymbolAccess.VFEPStates.NoDataAvailable));
        }

        public static Vector.SymbolAccess.VFEPRoles TranslateFEPRoles(FunctionBusFEPRoles fepRoles)
        {
            // SourceAndSink is listed as a member of its own as well as Source and Sink, and all
            // three are kept when their bits are present.
            return (Vector.SymbolAccess.VFEPRoles)((int)fepRoles & (int)(Vector.SymbolAccess.VFEPRoles.None
                                                                         | Vector.SymbolAccess.VFEPRoles.Source
                                                                         | Vector.SymbolAccess.VFEPRoles.Sink
                                                                         | Vector.SymbolAccess.VFEPRoles.SourceAndSink));
        }

        public static Vector.SymbolAccess.VCOTypes TranslateCOTypes(FunctionBusCOTypes coTypes)
        {
            // Same five names as the FEP type translator, masked for the VCOTypes target instead.
            return (Vector.SymbolAccess.VCOTypes)((int)coTypes & (int)(Vector.SymbolAccess.VCOTypes.Unknown
                                                                       | Vector.SymbolAccess.VCOTypes.Statement
                                                                       | Vector.SymbolAccess.VCOTypes.SourceSink
                                                                       | Vector.SymbolAccess.VCOTypes.Condition
                                                                       | Vector.SymbolAccess.VCOTypes.Bitmask));
        }
        
        public static VProtocolFilter TranslateProtocolFilter(ProtocolFilter protocolFilter)
        {
            // Only the OBD and TP_UDS positions pass, so a filter made only of other protocol bits
            // comes back empty.
            return (VProtocolFilter)((int)protocolFilter & (int)(VProtocolFilter.OBD | VProtocolFilter.TP_UDS));
        }

        public static VFormatFilter TranslateFormatFilter(FormatFilter formatFilter)
        {
            // Physical and Raw may both be set in the result, and every other format bit is
            // dropped.
            return (VFormatFilter)((int)formatFilter & (int)(VFormatFilter.Physical | VFormatFilter.Raw));
        }
        /// <summary>
        /// Reports false for every bus type except FlexRay, and checks the format version only on
        /// FlexRay networks.
        /// </summary>
        public static bool IsFibexPlus(INetworkItem network)
        {
            if (network == null)
            {
                throw new ArgumentNullException("network");
            }

            if (network.BusType == VBusType.FlexRay)
            {
                // The equality test accepts exactly Fibex21 as a single version, while the next
                // line uses a range test.
                bool isFibex21 = network.FormatVersion == VFormatVersion.Fibex21;
                // This comparison depends on the numeric order of the VFormatVersion members,
                // since the enum is compared with >= rather than listed member by member.
                bool isMinFibex30 = network.FormatVersion >= VFormatVersion.Fibex30;
                // This is true for a FlexRay network whose version is Fibex21 or at or above
                // Fibex30.
                return isFibex21 || isMinFibex30;
            }
            
            // A network on any other bus returns false whatever its FormatVersion says.
            return false;
        }

        /// <summary>
        /// Short-circuit evaluation reads FormatVersion only when BusType is FlexRay, and every
        /// version ordered at or above Fibex20 counts.
        /// </summary>
        public static bool IsMinFibex20(INetworkItem network)
        {
            if (network == null)
            {
                throw new ArgumentNullException("network");
            }

            return network.BusType == VBusType.FlexRay && network.FormatVersion >= VFormatVersion.Fibex20;
        }

        /// <summary>
        /// Same test as the one above, with Fibex30 as the lower bound, so whatever it accepts also
        /// passes the Fibex20 check.
        /// </summary>
        public static bool IsMinFibex30(INetworkItem network)
        {
            if (network == null)
            {
                throw new ArgumentNullException("network");
            }

            return network.BusType == VBusType.FlexRay && network.FormatVersion >= VFormatVersion.Fibex30;
        }

        /// <summary>
        /// True only when the network's BusType equals the requested value exactly, so a combined
        /// VBusType argument matches only a network whose BusType holds that same combination.
        /// </summary>
        public static bool SupportsPDUModel(INetworkItem network, VBusType busType)
        {
            if (network == null)
            {
                throw new ArgumentNullException("network");
            }

            // SupportsPDUModel is read only after the bus type matches, and a mismatch returns
            // false at once.
            return network.BusType == busType && network.SupportsPDUModel;
        }
    }
}
