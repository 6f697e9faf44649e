/*
 * Builds the worktable layout for the selected assay and copies each socket's contents into the
 * report payload's per-socket collections. After PrepareWorkTableSetup runs, fixed A1 (waste
 * bottle) and A2 (tip chute) sockets are appended to the shared anyStatusSocketListTO field,
 * followed by reagent sockets when the assay needs them. Tip counts are then set across the whole
 * list before a loop routes each socket by its first name into the matching payload list. Payload
 * list names do not follow socket names: for example, socket A4 fills WorktableSocketA1Plate and
 * socket B4 fills WorktableSocketC1Plate. Roundup and RoundFactor turn tube volumes into
 * rounded-up text for the report rows.
 */
using DraviTec.CoreApp.Infrastructure.ReportGeneration;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using DraviTec.CoreApp.Controls.TransferObject;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.ReportTO;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Labels = Ralsatra.Theme.Properties.Labels;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Fills payLoad in place and returns nothing. Every row comes from the socket list built
        /// at the top of this method, so the routing loop only sees sockets added before it starts.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "AP:Required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "AP:Required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "AP:Required")]
        private void FillWorktableSocketInformation(ReportGenerationWorkerParameter payLoad)
        {            
            // Runs before any socket is appended. Nothing in this method empties
            // anyStatusSocketListTO, so whatever the list holds on entry is routed along with the
            // sockets added here.
            PrepareWorkTableSetup();

            // The inputSocketTO field is reused as a scratch reference. Each new SocketTO replaces
            // it only after the previous one has been added to the list, so after this method the
            // field points at the A2 socket.
            this.inputSocketTO = new SocketTO { IsAvailable = true, IsSelected = true }; //input carrier always at socket A1 and default its selected
            this.inputSocketTO.SocketName.Add(SocketName.SOCKET_A1);

            // The A1 socket gets one WasteTO built from the selected assay's waste bottle:
            // required, current, total and available volumes. The A1 case in the loop below later
            // moves this entry into payLoad.WasteBottleList.
            WasteBottle wasteBottleToUse = this.selectedAssay.QGAssay.WasteBottle;

            this.inputSocketTO.WasteBottleTO.Add(new WasteTO
             {
                 RequiredVolume = wasteBottleToUse.RequiredVolume.Value,
                 CurrentWasteVolume = wasteBottleToUse.LiquidVolume.Value,
                 WasteBottleCapacity = wasteBottleToUse.TotalCapacity.Value,
                 AvailableVolume = wasteBottleToUse.AvailableVolume.Value
             });

            this.anyStatusSocketListTO.Add(this.inputSocketTO);

            // A2 gets exactly one empty TipChuteTO, so the A2 case below always has an entry to
            // copy into TipChuteList.
            this.inputSocketTO = new SocketTO { IsAvailable = true };//waste bottle carrier always at socket A2 
            this.inputSocketTO.SocketName.Add(SocketName.SOCKET_A2);
            this.inputSocketTO.TipChuteTO.Add(new TipChuteTO());
            this.anyStatusSocketListTO.Add(this.inputSocketTO);

            // adding reagent in order to show in sockets
            if (IsReagentRequired())
            {
                // Reagent sockets are appended after A1 and A2, and only when IsReagentRequired is
                // true. An empty result leaves the list unchanged.
                var reagentSockets = GetReagentSockets();

                if (reagentSockets.Count > 0)
                {
                    this.anyStatusSocketListTO.AddRange(reagentSockets);
                }
            }

            // Runs on the complete list, reagent sockets included, before the loop reads any
            // TipRackTO collection for the B3 and B5 cases.
            SetAvailableTipCount(anyStatusSocketListTO);

            foreach (SocketTO socketTO in this.anyStatusSocketListTO)
            {
                // Only the first name of each socket decides its routing. The name's text must
                // match a SocketName member, otherwise Enum.Parse throws ArgumentException.
                SocketName socketNameEnumItem = (SocketName)Enum.Parse(typeof(SocketName), socketTO.SocketName.FirstOrDefault().ToString());

                // Compares the enum member's name against the AssayCommandSocketPosition string
                // constants. A socket whose name matches no case adds nothing to the payload.
                switch (socketNameEnumItem.ToString())
                {
                    case AssayCommandSocketPosition.A1:
                        {
                            // A1 contributes waste bottle rows only when its WasteTO list holds
                            // any entries.
                            if (socketTO.WasteBottleTO.Any())
                            {
                                payLoad.WasteBottleList.AddRange(socketTO.WasteBottleTO.ToList());
                            }

                            break;
                        }
                    case AssayCommandSocketPosition.A2:
                        {
                            // Copies the chute entries without a check. The A2 socket built above
                            // always holds one.
                            payLoad.TipChuteList.AddRange(socketTO.TipChuteTO.ToList());
                            break;
                        }
                    case AssayCommandSocketPosition.A3:
                        {
                            // A3 turns every tube on its adapter into a reagent row. No tube is
                            // skipped here, so each one is expected to carry a Liquid with a
                            // Volume.
                            if (socketTO.AdapterTO != null)
                            {
                                foreach (TubeTO tube in socketTO.AdapterTO.Tubes)
                                {
                                    SocketTubesReport report;
                                    // Volume is divided by 1000 and rounded up to one decimal
                                    // place. For example, 1234 becomes 1.234, then 12.34 after
                                    // scaling, ceiling 13, and finally "1.3mL".
                                    report = new SocketTubesReport
                                    {
                                        Position = tube.Position.Label.ToString(),
                                        Content = tube.Liquid.Name,
                                        RequiredVolume = this.Roundup((tube.Liquid.Volume.Value / 1000), 1) + "mL",
                                        Trough = tube.Name,
                                        Labware = socketTO.AdapterTO.Name
                                    };

                                    payLoad.ReagentList.Add(report);

                                }
                            }
                            break;
                        }
                    case AssayCommandSocketPosition.A4:
                        {
                            // An adapter takes precedence over a bare plate. When an adapter is
                            // present, its first plate supplies both the type label and the
                            // labware, and the adapter name is recorded. The adapter branch
                            // assumes that adapter holds at least one plate.
                            if (socketTO.AdapterTO != null)
                            {
                                WorktablePlateSocket worktablePlateSocketA1AdapterA4;
                                worktablePlateSocketA1AdapterA4 = new WorktablePlateSocket
                                {
                                    Type = StringFormatter.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.Labels.WorkTable_FilterPlateType_lbl,
                                    socketTO.AdapterTO.PlateTO.FirstOrDefault().Name),

                                    Labware = socketTO.AdapterTO.PlateTO.FirstOrDefault().Name,
                                    Adapter = socketTO.AdapterTO.Name
                                };
                                payLoad.WorktableSocketA1Plate.Add(worktablePlateSocketA1AdapterA4);
                            }
                            else if (socketTO.PlateTO != null && socketTO.PlateTO.Count > 0)
                            {
                                // Without an adapter, the socket's own first plate is used and
                                // Adapter stays unset.
                                WorktablePlateSocket worktablePlateSocketA1PlateA4;
                                worktablePlateSocketA1PlateA4 = new WorktablePlateSocket
                                {
                                    Type = StringFormatter.Format(
                                   CultureInfo.CurrentCulture,
                                   Resources.Labels.WorkTable_FilterPlateType_lbl,
                                   socketTO.PlateTO.FirstOrDefault().Name),

                                    Labware = socketTO.PlateTO.FirstOrDefault().Name,
                                };
                                payLoad.WorktableSocketA1Plate.Add(worktablePlateSocketA1PlateA4);
                            }
                            break;
                        }
                    case AssayCommandSocketPosition.B1:
                        {
                            // B1 checks three options in order: an adapter carrying plates, then a
                            // bare plate, then an adapter's tubes. Only the first that matches
                            // produces rows.
                            if (socketTO.AdapterTO != null && socketTO.AdapterTO.PlateTO != null && socketTO.AdapterTO.PlateTO.Count > 0)
                            {
                                WorktablePlateSocket worktablePlateSocketA2AdapterB1;
                                worktablePlateSocketA2AdapterB1 = new WorktablePlateSocket
                                {
                                    Type = StringFormatter.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.Labels.WorkTable_FilterPlateType_lbl,
                                    socketTO.AdapterTO.PlateTO.FirstOrDefault().Name),

                                    Labware = socketTO.AdapterTO.PlateTO.FirstOrDefault().Name,
                                    Adapter = socketTO.AdapterTO.Name
                                };
                                payLoad.WorktableSocketA2Plate.Add(worktablePlateSocketA2AdapterB1);
                            }
                            else if (socketTO.PlateTO != null && socketTO.PlateTO.Count > 0)
                            {
                                WorktablePlateSocket worktablePlateSocketA2PlateB1;
                                worktablePlateSocketA2PlateB1 = new WorktablePlateSocket
                                {
                                    Type = StringFormatter.Format(
                                   CultureInfo.CurrentCulture,
                                   Resources.Labels.WorkTable_FilterPlateType_lbl,
                                   socketTO.PlateTO.FirstOrDefault().Name),

                                    Labware = socketTO.PlateTO.FirstOrDefault().Name,
                                };
                                // A plate on a plate-waste socket is relabelled with the
                                // output-plate type text and attributed to the QC waste rack
                                // adapter, overriding the values set just above.
                                if (socketTO.SocketType == SocketType.PLATE_WASTE_SOCKET)
                                {
                                    worktablePlateSocketA2PlateB1.Type = StringFormatter.Format(
                                                                         CultureInfo.CurrentCulture,
                                                                         Resources.Labels.QCHT_Worktable_OutputPlateType_lbl,
                                                                         socketTO.PlateTO.FirstOrDefault().Name);
                                    worktablePlateSocketA2PlateB1.Adapter = AssayCommandSocketAccessoryName.QC_WASTE_RACK;
                                }
                                payLoad.WorktableSocketA2Plate.Add(worktablePlateSocketA2PlateB1);
                            }
                            else if (socketTO.AdapterTO != null && socketTO.AdapterTO.Tubes.Count > 0)
                            {
                                foreach (TubeTO tube in socketTO.AdapterTO.Tubes)
                                {
                                    // Unlike A3, tubes without a liquid are skipped here, so an
                                    // empty tube yields no row.
                                    if (tube.Liquid != null)
                                    {
                                        WorktableAdapterTube worktableAdapterTube;

                                        // Labware joins the adapter name, tube name and optional
                                        // accessory. For example, adapter "R1", tube "T2" and
                                        // accessory "X" give "R1 : T2 : X"; an empty accessory
                                        // gives "R1 : T2".
                                        worktableAdapterTube = new WorktableAdapterTube
                                        {
                                            Labware = socketTO.AdapterTO.Name + " : " + tube.Name
                                            + (string.IsNullOrEmpty(socketTO.AccessoryName) ? string.Empty
                                            : " : " + socketTO.AccessoryName),   //66027: UID: will add to string 1 accessory name
                                            Adapter = socketTO.AdapterTO.Name,
                                            Position = tube.Position.Label.ToString(),
                                            RequiredVolume = this.Roundup((tube.Liquid.Volume.Value / 1000), 1) + "mL",
                                            Tube = tube.Liquid.Name
                                        };
                                        payLoad.WorktableSocketA2Adapter.Add(worktableAdapterTube);
                                    }
                                }
                            }
                            break;
                        }
                    case AssayCommandSocketPosition.B2:
                        {
                            // B2 is routed by socket type: a one-well input assembly, an adapter,
                            // or a plate-waste socket.
                            if (socketTO.SocketType == SocketType.ONEWELL_INPUTASSEMBLY_SOCKET)
                            {
                                // The input plate is loaded fresh here; the socket's own plate
                                // data is not used for this row.
                                DraviTec.Common.ObjectModel.Worktable.Plate plate = this.LoadInputPlate();

                                // The first well holding the input-cartridge liquid supplies the
                                // volume. Wells without a liquid are skipped inside the filter.
                                LiquidContainer liquidContainer =
                                    plate.Wells.Where(well => well.Liquid != null && well.Liquid.Name == LiquidType.INPUT_CARTRIDGE.ToString()).FirstOrDefault();

                                // No division or rounding is applied, unlike the tube rows. The
                                // volume is written as it formats itself, followed by a space and
                                // the unit label, or "N/A" when no input-cartridge well is found.
                                string requiredVol = liquidContainer != null && liquidContainer.Liquid != null ? liquidContainer.Liquid.Volume.ToString() : "N/A";

                                WorktablePlateSocket worktablePlateSocketB1PlateB2;
                                worktablePlateSocketB1PlateB2 = new WorktablePlateSocket
                                {
                                    Labware = plate.Name + (string.IsNullOrEmpty(socketTO.AccessoryName) ? string.Empty
                                         : " : " + socketTO.AccessoryName), //66027: UID: will add to string 1 accessory name
                                    Type = plate.Name,
                                    RequiredVolume = requiredVol + Labels.SPACE_STRING + Labels.UNIT_ML,
                                };
                                payLoad.WorktableSocketB1Plate.Add(worktablePlateSocketB1PlateB2);
                            }
                            else if (socketTO.SocketType == SocketType.ADAPTER_SOCKET_TYPE)
                            {
                                // Each adapter tube becomes a row without a liquid check, so each
                                // tube here is expected to hold a liquid.
                                if (socketTO.AdapterTO != null)
                                {
                                    foreach (TubeTO sampleTube in socketTO.AdapterTO.Tubes)
                                    {
                                        SocketTubesReport report;
                                        report = new SocketTubesReport
                                        {
                                            Position = sampleTube.Position.Label.ToString(),
                                            Content = sampleTube.Liquid.Name,
                                            RequiredVolume = this.Roundup((sampleTube.Liquid.Volume.Value / 1000), 1) + "mL",
                                            Trough = sampleTube.Name,
                                            Labware = socketTO.AdapterTO.Name
                                        };

                                        payLoad.WorktableSocketB1Adapter.Add(report);
                                    }
                                }
                            }
                            else
                            {
                                // Of the remaining socket types, only a plate-waste socket
                                // produces a row; any other type adds nothing for B2. This branch
                                // reads the first plate without a count check.
                                if (socketTO.SocketType == SocketType.PLATE_WASTE_SOCKET)
                                {
                                    WorktablePlateSocket worktablePlateSocketB1OutputPlateaB2;
                                    worktablePlateSocketB1OutputPlateaB2 = new WorktablePlateSocket
                                    {
                                        Type = socketTO.PlateTO.FirstOrDefault().Name,
                                        Labware = socketTO.PlateTO.FirstOrDefault().Name
                                    };
                                    payLoad.WorktableSocketB1OutputPlate.Add(worktablePlateSocketB1OutputPlateaB2);
                                }
                            }
                            break;
                        }
                    case AssayCommandSocketPosition.B3:
                        {
                            // Tip racks from B3 are appended as they are, after
                            // SetAvailableTipCount has already run over them.
                            if (socketTO.TipRackTO != null)
                            {
                                payLoad.TipRackSocketB2List.AddRange(socketTO.TipRackTO);
                            }

                            break;
                        }
                    case AssayCommandSocketPosition.B4:
                        {
                            // B4 mirrors the B2 input-assembly logic but writes to
                            // WorktableSocketC1Plate. Type comes from the loaded input plate,
                            // while Labware comes from the plate sitting in the socket.
                            if (socketTO.SocketType == SocketType.ONEWELL_INPUTASSEMBLY_SOCKET)
                            {
                                DraviTec.Common.ObjectModel.Worktable.Plate plate = this.LoadInputPlate();

                                // Wells without a liquid are skipped by the filter. The first
                                // input-cartridge well supplies the volume text.
                                LiquidContainer liquidContainer =
                                    plate.Wells.Where(well => well.Liquid != null && well.Liquid.Name == LiquidType.INPUT_CARTRIDGE.ToString()).FirstOrDefault();

                                string requiredVol = liquidContainer != null && liquidContainer.Liquid != null ? liquidContainer.Liquid.Volume.ToString() : "N/A";

                                // An adapter holding a plate list wins over a bare plate. The
                                // break leaves the switch at once, so the same socket is never
                                // also recorded through the plate branch below.
                                if (socketTO.AdapterTO != null && socketTO.AdapterTO.PlateTO != null)
                                {
                                    WorktablePlateSocket worktablePlateSocketC1AdapterB4;
                                    worktablePlateSocketC1AdapterB4 = new WorktablePlateSocket
                                    {
                                        Labware = socketTO.AdapterTO.PlateTO.FirstOrDefault().Name + (string.IsNullOrEmpty(socketTO.AccessoryName) ? string.Empty
                                        : " : " + socketTO.AccessoryName), //66027: UID: will add to string 1 accessory name
                                        Type = plate.Name,
                                        RequiredVolume = requiredVol + Labels.SPACE_STRING + Labels.UNIT_ML,
                                    };
                                    payLoad.WorktableSocketC1Plate.Add(worktablePlateSocketC1AdapterB4);
                                    break;
                                }

                                // Reached only when no adapter plate list is present. The first
                                // plate's name is read without a count check.
                                if (socketTO.PlateTO != null)
                                {
                                    WorktablePlateSocket worktablePlateSocketC1PlateB4;
                                    worktablePlateSocketC1PlateB4 = new WorktablePlateSocket
                                    {
                                        Labware = socketTO.PlateTO.FirstOrDefault().Name + (string.IsNullOrEmpty(socketTO.AccessoryName) ? string.Empty
                                        : " : " + socketTO.AccessoryName), //66027: UID: will add to string 1 accessory name
                                        Type = plate.Name,
                                        RequiredVolume = requiredVol + Labels.SPACE_STRING + Labels.UNIT_ML,
                                    };
                                    payLoad.WorktableSocketC1Plate.Add(worktablePlateSocketC1PlateB4);
                                }
                            }
                            else if (socketTO.SocketType == SocketType.ADAPTER_SOCKET_TYPE && socketTO.AdapterTO != null)
                            {
                                foreach (TubeTO sampleTube in socketTO.AdapterTO.Tubes)
                                {
                                    SocketTubesReport report;
                                    report = new SocketTubesReport
                                    {
                                        Position = sampleTube.Position.Label.ToString(),
                                        Content = sampleTube.Liquid.Name,
                                        RequiredVolume = this.Roundup((sampleTube.Liquid.Volume.Value / 1000), 1) + "mL",
                                        Trough = sampleTube.Name,
                                        Labware = socketTO.AdapterTO.Name
                                    };

                                    payLoad.WorktableSocketC1Adapter.Add(report);
                                }
                            }
                            break;
                        }
                    case AssayCommandSocketPosition.B5:
                        {
                            // Tip racks from B5 go to TipRackSocketC2List, as B3's go to
                            // TipRackSocketB2List.
                            if (socketTO.TipRackTO != null)
                            {
                                payLoad.TipRackSocketC2List.AddRange(socketTO.TipRackTO);
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns 10 raised to places by repeated multiplication or division. For example, places
        /// 1 gives 10, places -2 gives 0.01, and places 0 gives 1.
        /// </summary>
        double RoundFactor(int places)
        {
            double factor = 1;

            // Negative places are turned positive and divided out, so the factor drops below one
            // and rounding happens to the left of the decimal point.
            if (places < 0)
            {
                places = -places;
                
                for (int i = 0; i < places; i++)
                {
                    factor /= 10;
                }               
            }
            else
            {
                for (int i = 0; i < places; i++)
                {
                    factor *= 10;
                }
            }
            return factor;
        }

        /// <summary>
        /// Rounds toward positive infinity at the given number of decimal places by scaling, taking
        /// the ceiling and scaling back. For example, 1.234 with 1 place becomes 12.34, then 13,
        /// then 1.3. A negative value moves toward zero: -1.234 becomes -1.2.
        /// </summary>
        string Roundup(double number, int places)
        {
            double factor = RoundFactor(places);
           
            number *= factor;
            // Ceiling always raises any fraction, so even 12.01 becomes 13. A scaled product that
            // lands a tiny binary error above a whole number is also raised a full step.
            number = Math.Ceiling(number);
            number /= factor;

            // Formatted with the current culture, so the decimal separator follows the user's
            // locale, for example "1,3" under a comma-decimal culture.
            return number.ToString(CultureInfo.CurrentCulture);
        }
    }
}
