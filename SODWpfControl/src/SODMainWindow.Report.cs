/*
 * Builds a WPF FlowDocument report for one recorded building solution, combining the solver's
 * result with the current model heights and the objective weights typed into the window.
 * CreateResultFlowDocument first collects, for each bar, ReportField rows for a four-column
 * summary table and SectionField rows for a seven-column steel section list. Beam and column
 * counts come from the bar's column spacings, secondary beams, storeys and selected internal
 * column rows. Two local lambdas then turn those lists into tables with alternating shading,
 * borders, subtotals and a grand total. Bars are matched by index across barResults, the model's
 * building bars and the section lists, so all three must share one order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Collections.Generic;
using System.Collections.ObjectModel; //ObservableCollection
using System.Linq; //Linq
using System.Diagnostics; // Stopwatch

using System.Windows.Threading; //DispatcherTimer

using System.Windows.Interop; //Point to Screen


using System.Globalization; //CultureInfo

using SODModel;
using SgEngine;





namespace SODWpfControl
{
    /// <summary>
    /// the report of a recorded solution as a flow document
    /// </summary>
    public partial class SODMainWindow : Window
    {
        ////Generate Flow Document
        private FlowDocument CreateResultFlowDocument(SgBuildingResult buildingResult)
        {
            // The document holds two tables built below, the summary table and the section list,
            // separated by an empty paragraph.
            FlowDocument mainFlowDocument = new FlowDocument();

            //Create Objective function String
            string ftnDescription = "";
            // Both comparison descriptions are filled unconditionally further down, so the report
            // always shows the EPD and user-defined formulas next to the selected objective, each
            // with its own score.
            string ftnEpdDescription = "";
            string ftnUdDescription = "";

            // Only the three known objective options produce a description; any other option
            // leaves ftnDescription empty, so the Objective row shows just its label and score.
            if (buildingResult.objectiveOption == SgResources.SgObjective.SG_Obj_Default)
            {
                ftnDescription = "(Default) 3.0×GWP + 1.0×ODP + 1.0×POCP + 1.0×AP + 1.0×EP + 3.0×PEne + 2.0×PEe";
            }
            else if (buildingResult.objectiveOption == SgResources.SgObjective.SG_Obj_Epd)
            {
                // The EPD weights are read from the window's text boxes as they are when the
                // report is built; a null Text is printed as 0.0.
                ftnDescription = string.Format("(Epd) {0}×GWP + {1}×ODP + {2}×POCP + {3}×AP + {4}×EP + {5}×PEne + {6}×PEe", (EpdFactorGwp.Text ?? "0.0"), (EpdFactorOdp.Text ?? "0.0"), (EpdFactorPocp.Text ?? "0.0"), (EpdFactorAp.Text ?? "0.0"), (EpdFactorEp.Text ?? "0.0"), (EpdFactorPene.Text ?? "0.0"), (EpdFactorPee.Text ?? "0.0"));
            }
            else if (buildingResult.objectiveOption == SgResources.SgObjective.SG_Obj_UserDefined)
            {
                // The five user weights are shown against Cv, Msr, Msp, Mss and Ass, the labels
                // the bar rows use for concrete volume, reinforcement, sheeting, section mass and
                // section cover.
                ftnDescription = string.Format("(User Defined) {0}×Cv + {1}×Msr + {2}×Msp + {3}×Mss + {4}×Ass", (UserDefFactor1.Text ?? "0.0"), (UserDefFactor2.Text ?? "0.0"), (UserDefFactor3.Text ?? "0.0"), (UserDefFactor4.Text ?? "0.0"), (UserDefFactor5.Text ?? "0.0"));
            }

            // The EPD comparison row always lists the fixed default weights, whatever objective is
            // selected and whatever the EPD text boxes hold.
            ftnEpdDescription = "(Default) 3.0×GWP + 1.0×ODP + 1.0×POCP + 1.0×AP + 1.0×EP + 3.0×PEne + 2.0×PEe";
            // The user-defined row always reads the current UserDefFactor boxes, so it matches the
            // Objective row when the user-defined option is selected.
            ftnUdDescription = string.Format("(User Defined) {0}×Cv + {1}×Msr + {2}×Msp + {3}×Mss + {4}×Ass", (UserDefFactor1.Text ?? "0.0"), (UserDefFactor2.Text ?? "0.0"), (UserDefFactor3.Text ?? "0.0"), (UserDefFactor4.Text ?? "0.0"), (UserDefFactor5.Text ?? "0.0"));


            //Fields Lists
            List<ReportField> fieldsResultTitle = new List<ReportField>
            {
                new ReportField("Building Report",  30, FontWeights.Black)
                , new ReportField("Objective: " + ftnDescription, String.Format("{0:0.0000E+0}", buildingResult.r_weighted7score), 12, 2, 2)
                , new ReportField("EPD: " + ftnEpdDescription, String.Format("{0:0.0000E+0}", buildingResult.epd_score), 12, 2, 2)
                , new ReportField("UD: " + ftnUdDescription, String.Format("{0:0.0000E+0}", buildingResult.ud_score), 12, 2, 2)

                , new ReportField("Floor Type",  buildingResult.FloorName ?? "", 12, 1, 1)

                , new ReportField("Room height", String.Format("{0:0.#}", sodModel.RoomHeight()) + "mm", 14, 1, 1)
                , new ReportField("Max Construction height", String.Format("{0:0.#}", sodModel.ConstrutHeight()) + "mm", 14, 1, 1)
                , new ReportField("Actual Construction height", String.Format("{0:0.#}", buildingResult.actual_construct_height) + "mm", 14, 1, 1)
                , new ReportField("Additional height", String.Format("{0:0.#}", sodModel.FlexibilityHeight()) + "mm", 14, 1, 1)
            };

            // Slab rows are skipped only for a floor named exactly TopFloor; a null FloorName also
            // gets them. slabhc and slabhp share one row, while the sheeting thickness takes its
            // own.
            if (buildingResult.FloorName != "TopFloor")
            {
                fieldsResultTitle.Add(new ReportField("slab hc", String.Format("{0:#}", buildingResult.slabhc) + "mm", "slab hp", String.Format("{0:#}", buildingResult.slabhp) + "mm", 14, 1, 1));
                fieldsResultTitle.Add(new ReportField("slab sheeting t", String.Format("{0:#}", buildingResult.slabT) + "mm", 14, 1, 1));
            }



            // One entry per bar, filled in bar order; each inner list becomes one block of rows in
            // the summary table.
            List<List<ReportField>> fieldsBarValues = new List<List<ReportField>>();
            // Parallel to fieldsBarValues: entry i holds the section rows of bar i, and
            // makeSectionListTable reads barResults[i] for that group's title, so the order must
            // not change.
            List<List<SectionField>> fieldListMaterialLists = new List<List<SectionField>>();

            //Add Bar Reports
            for (int barIdx = 0; barIdx < buildingResult.barResults.Length; barIdx++)
            {
                var barGuid = (Guid)buildingResult.barResults[barIdx].barGuid;
                // Design sizes come from the model's bar at the same index as the result bar, so
                // barResults must follow the model's bar order; calculation sizes come from the
                // result itself.
                var barCentral = sodModel.SodBuilding().Bar(barIdx);

                SgBarResult bar = buildingResult.barResults[barIdx];

                // The eco indicators shown for this bar are recomputed from its five material
                // quantities rather than read from the result; the leading argument is passed as
                // 3.
                EcologyScore sgEcoScore = sgCalculator.CalulateEcologyScore(3, buildingResult.barResults[barIdx].r_mat_cv, buildingResult.barResults[barIdx].r_mat_msr, buildingResult.barResults[barIdx].r_mat_msp, buildingResult.barResults[barIdx].r_mat_mss, buildingResult.barResults[barIdx].r_mat_asc);

                // Result lengths l and w are in millimetres and are scaled by 0.001 for the metre
                // rows; concrete volume is scaled by 1e-9 to m³ and section cover by 1e-6 to m².
                // The column spacing row shows count and field length, e.g. l = 30000 with 5
                // spacings gives 5 x 6000mm.
                List<ReportField> fieldBarValue = new List<ReportField>
                {
                    new ReportField( "Bar " + (barIdx + 1), 24, FontWeights.Black)

                    , new ReportField("Design Length", String.Format("{0:0.###}", barCentral.design_l) + "m",
                        "Design Width", String.Format("{0:0.###}", barCentral.design_w) + "m", 14, 1, 1)

                    , new ReportField("Calculation Length", String.Format("{0:0.###}", buildingResult.barResults[barIdx].l * 0.001) + "m",
                        "Calculation Width", String.Format("{0:0.###}", buildingResult.barResults[barIdx].w * 0.001) + "m", 14, 1, 1)

                    , new ReportField("Objective", String.Format("{0:0.0000E+0}", buildingResult.barResults[barIdx].r_weighted7score), 12, 1, 3)

                    , new ReportField("GWP [kg CO₂ eqv.]", String.Format("{0:0.000E+0}", sgEcoScore.gwp),
                        "ODP [kg R11 eqv.]", String.Format("{0:0.000E+0}", sgEcoScore.odp), 12, 1, 1)

                    , new ReportField("POCP [kg C₂H₄ eqv.]", String.Format("{0:0.000E+0}", sgEcoScore.pocp),
                        "AP [kg SO₂ eqv.]", String.Format("{0:0.000E+0}", sgEcoScore.ap), 12, 1, 1)

                    , new ReportField("EP [kg PO₄³⁻ eqv.]", String.Format("{0:0.000E+0}", sgEcoScore.ep),
                        "PE_ne [MJ]", String.Format("{0:0.000E+0}", sgEcoScore.pene), 12, 1, 1)

                    , new ReportField("PE_e [MJ]", String.Format("{0:0.000E+0}", sgEcoScore.pee), 12, 1, 1)

                    , new ReportField("Concrete Cv [m³]", String.Format("{0:0.000E+0}", buildingResult.barResults[barIdx].r_mat_cv * 1e-9),
                        "Reinforcement Msr [kg]", String.Format("{0:0.000E+0}", buildingResult.barResults[barIdx].r_mat_msr), 12, 1, 1)

                    , new ReportField("Sheeting Msp [kg]", String.Format("{0:0.000E+0}", buildingResult.barResults[barIdx].r_mat_msp),
                        "Section Mass Mss [kg]", String.Format("{0:0.000E+0}", buildingResult.barResults[barIdx].r_mat_mss), 12, 1, 1)

                    , new ReportField("Section Cover Ass [m²]", String.Format("{0:0.000E+0}", buildingResult.barResults[barIdx].r_mat_asc * 1e-6)
                        , "", "", 12, 1, 1)

                    , new ReportField("Column spacing", bar.r_nofClmSpc + "  x  " + String.Format("{0:0.#mm}", bar.l / bar.r_nofClmSpc), 14, 1, 3)
                };
                // Lists the column lines across the width from 0 to w, with - for an unused
                // internal row. r_selrows picks the internal rows: 0 none, 1 only the first, 2
                // only the second, 3 both. For example w = 12000, r_clm1Pos = 5000 and r_selrows 1
                // give 0m, 5m, -, 12m.
                string barClumnPosition = "0m,";
                // Number of internal column rows: 0, 1, 1 or 2 for r_selrows 0 to 3; any other
                // r_selrows keeps 0 and leaves the position string at 0m,. It drives the
                // longitudinal beam counts and the internal column counts below.
                int barNofRows = 0;
                if (bar.r_selrows == 0)
                {
                    barClumnPosition += " \t-, \t-, \t " + (bar.w * 0.001).ToString("#.###'m'");
                    barNofRows = 0;
                }
                else if (bar.r_selrows == 1)
                {
                    barClumnPosition += " \t" + (bar.r_clm1Pos * 0.001).ToString("#.###'m,'") + "\t-, \t " + (bar.w * 0.001).ToString("#.###'m'");
                    barNofRows = 1;

                }
                else if (bar.r_selrows == 2)
                {
                    barClumnPosition += " \t-, \t" + (bar.r_clm2Pos * 0.001).ToString("#.###'m,'") + " \t " + (bar.w * 0.001).ToString("#.###'m'");
                    barNofRows = 1;
                }
                else if (bar.r_selrows == 3)
                {
                    barClumnPosition += " \t" + (bar.r_clm1Pos * 0.001).ToString("#.###'m,'") + " \t" + (bar.r_clm2Pos * 0.001).ToString("#.###'m,'") + " \t " + (bar.w * 0.001).ToString("#.###'m'");
                    barNofRows = 2;
                }


                fieldBarValue.Add(new ReportField("Column Row Position", barClumnPosition, 14, 1, 3));

                // Any r_direct other than Transverse is reported as longitudinal, and the count
                // and length branches below split the same way.
                string barPrimaryDirection = (bar.r_direct == (int)PrimaryDirection.Transverse) ? "Transverse" : "Longitudional";
                fieldBarValue.Add(new ReportField("Primary Direction", barPrimaryDirection, 14, 1, 3));

                // Counts cover all storeys of the bar and are reused both in the summary rows and
                // in the section list.
                int nofPrimaryBeam = 0; int nofSceondaryBeam = 0;
                if (bar.r_direct == (int)PrimaryDirection.Transverse)
                {
                    // Transverse: nofClmSpc + 1 primary beams per storey, and nofSecond + 2
                    // secondary beams per column field per storey. With 4 spacings, 3 secondaries
                    // and 2 storeys: 5 × 2 = 10 primary and 5 × 2 × 4 = 40 secondary.
                    nofPrimaryBeam = (bar.r_nofClmSpc + 1) * bar.r_nofStoreys;
                    nofSceondaryBeam = (bar.r_nofSecond + 2) * bar.r_nofStoreys * bar.r_nofClmSpc;
                }
                else
                {
                    // Longitudinal: barNofRows + 2 primary lines per storey, and each of the
                    // barNofRows + 1 strips between them gets nofSecond + 1 per field plus one.
                    // With 4 spacings, 3 secondaries, 2 storeys and one internal row: 3 × 2 = 6
                    // primary and (4 × 4 + 1) × 2 × 2 = 68 secondary.
                    nofPrimaryBeam = (barNofRows + 2) * bar.r_nofStoreys;
                    nofSceondaryBeam = ((bar.r_nofSecond + 1) * bar.r_nofClmSpc + 1) * bar.r_nofStoreys * (barNofRows + 1);
                }


                // A top floor shows its own profile, its length and hc, and only primary beams;
                // secondary beams and slab width are reported only for other floors.
                if (buildingResult.FloorName == "TopFloor")
                {
                    fieldBarValue.Add(new ReportField("TopFloor", bar.topfloor_name ?? "", 14, 1, 1));
                    fieldBarValue.Add(new ReportField("Length", String.Format("{0:0}", bar.topfloor_l) + "mm","hc", String.Format("{0:0}", bar.topfloor_hc) + "mm", 14, 1, 1));
                    fieldBarValue.Add(new ReportField("Primary Beam", bar.r_pri_beam_name ?? "", "S" + bar.r_pri_beam_steel, "x " + nofPrimaryBeam, 14, 1, 1));

                }
                else
                {
                    if (bar.r_direct == (int)PrimaryDirection.Transverse)
                    {
                        // Slab width is the bar width split into nofSecond + 1 parts, e.g. 12000 /
                        // 4 = 3000mm.
                        fieldBarValue.Add(new ReportField("Slab Width: ", (bar.w / (bar.r_nofSecond + 1)).ToString("0.#mm",CultureInfo.InvariantCulture) ?? "", 12, 1, 3));
                    }
                    else
                    {
                        // Longitudinally the field length l / nofClmSpc is split instead, e.g.
                        // 30000 / 5 / 4 = 1500mm.
                        fieldBarValue.Add(new ReportField("Slab Width: ", (bar.l / bar.r_nofClmSpc / (bar.r_nofSecond + 1)).ToString("0.#mm", CultureInfo.InvariantCulture) ?? "", 12, 1, 3));
                    }

                    fieldBarValue.Add(new ReportField("Secondary Beam", bar.r_sec_beam_name ?? "", "S" + bar.r_sec_beam_steel, "x " + nofSceondaryBeam, 12, 1, 1));
                    fieldBarValue.Add(new ReportField("Primary Beam", bar.r_pri_beam_name ?? "", "S" + bar.r_pri_beam_steel, "x " + nofPrimaryBeam, 12, 1, 1));
                }

                int nofFloors = bar.r_nofStoreys;
                string strFloor = "Floors";
                // Singular only for exactly one floor; zero floors still reads Floors and adds no
                // column rows.
                if (nofFloors == 1)
                    strFloor = "Floor";
                fieldBarValue.Add(new ReportField("Columns (External/Internal)  " + nofFloors + "  " + strFloor, "", 12, 2, 1));
                for (int jdx = 0; jdx < nofFloors; jdx++)
                {
                    // Ordinal label starts at 0th for jdx 0, then 1st, 2nd, 3rd, and th again from
                    // 4 upwards.
                    string strSeq = jdx.ToString() + "th";
                    if (jdx == 1) strSeq = "1st";
                    else if (jdx == 2) strSeq = "2nd";
                    else if (jdx == 3) strSeq = "3rd";

                    // Column arrays are read from the end, so the 0th row shows the last entry;
                    // each array needs at least r_nofStoreys entries. External columns count two
                    // per column line, (nofClmSpc + 1) × 2, e.g. 12 for 5 spacings.
                    fieldBarValue.Add(new ReportField(strSeq + "  Floor External", bar.r_prfOuClmsName[nofFloors - jdx - 1] ?? "", "S" + (bar.r_stlOuClms[nofFloors - jdx - 1]).ToString(), "x " + ((bar.r_nofClmSpc + 1) * 2).ToString(), 12, 1, 1));

                    // Internal rows are listed whenever any internal row was selected, with
                    // nofClmSpc + 1 columns per internal row.
                    if (bar.r_selrows > 0)
                    {
                        fieldBarValue.Add(new ReportField(strSeq + "  Floor Internal", bar.r_prfInClmsName[nofFloors - jdx - 1] ?? "", "S" + (bar.r_stlInClms[nofFloors - jdx - 1]).ToString(), "x " + ((bar.r_nofClmSpc + 1) * barNofRows).ToString(), 12, 1, 1));
                    }
                }




                fieldsBarValues.Add(fieldBarValue);



                //Add Section Lists
                fieldListMaterialLists.Add(new List<SectionField>());
                // The list just added is last, so sectionLists refers to this bar's entry.
                var sectionLists = fieldListMaterialLists.Last();

                //Seconday Girder
                if (buildingResult.FloorName != "TopFloor")
                {
                    ProfGeom secondaryGirderProfGeom = sgCalculator.SecondaryGirderProfGeomByName(bar.r_sec_beam_name);
                    // A negative profile height means the name was not resolved; the exception
                    // stops the whole report, not just this bar.
                    if (secondaryGirderProfGeom.h < 0) throw new System.Exception("GirderProfGeomByName Error: " + bar.r_sec_beam_name);

                    // Transverse secondary beams are all one field long, so they form a single
                    // row; weight is length × count × G and area is length × count × Um scaled by
                    // 1e-6 to m².
                    if (bar.r_direct == (int)PrimaryDirection.Transverse)
                    {
                        sectionLists.Add(new SectionField { Name = "Secondary Beam"
                            , Count = nofSceondaryBeam, Profile = bar.r_sec_beam_name
                            , Steel = "S" + bar.r_sec_beam_steel
                            , Length = bar.l/bar.r_nofClmSpc
                            , Tweight = bar.l/bar.r_nofClmSpc*nofSceondaryBeam*secondaryGirderProfGeom.G
                            , Tarea = bar.l/bar.r_nofClmSpc*nofSceondaryBeam*secondaryGirderProfGeom.Um*1e-6});
                    }
                    else
                    {
                        // Per-strip count of secondary beams: the longitudinal total without the
                        // barNofRows + 1 factor, since each strip between row lines is entered
                        // separately below.
                        int secBeamSpc = ((bar.r_nofSecond + 1) * bar.r_nofClmSpc + 1) * bar.r_nofStoreys;

                        // Keyed by strip length, so the rows come out shortest first.
                        SortedDictionary<double, int> secondaryLengths = new SortedDictionary<double, int>();

                        // Strips split the width at the selected internal rows: none, at
                        // r_clm1Pos, at r_clm2Pos, or at both. With w = 12000, r_clm1Pos = 4000,
                        // r_clm2Pos = 8000 and r_selrows 3, the three strips are each 4000 long.
                        if (bar.r_selrows == 0)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.w, secBeamSpc);
                        }
                        else if (bar.r_selrows == 1)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm1Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.w - bar.r_clm1Pos, secBeamSpc);
                        }
                        else if (bar.r_selrows == 2)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm2Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.w - bar.r_clm2Pos, secBeamSpc);
                        }
                        else if (bar.r_selrows == 3)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm1Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm2Pos - bar.r_clm1Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.w - bar.r_clm2Pos, secBeamSpc);
                        }

                        // Each key becomes one row with its own length and count; weight and area
                        // use the same length × count formulas as the transverse case.
                        foreach (var pair in secondaryLengths)
                        {
                            sectionLists.Add(new SectionField { Name = "Secondary Beam"
                                , Count = pair.Value, Profile = bar.r_sec_beam_name
                                , Steel = "S" + bar.r_sec_beam_steel
                                , Length = pair.Key
                                , Tweight = pair.Key*pair.Value*secondaryGirderProfGeom.G
                                , Tarea = pair.Key*pair.Value*secondaryGirderProfGeom.Um*1e-6});
                        }

                    }
                }
                else
                {
                    //for TopFloor

                    ProfGeom allProfGeom = sgCalculator.AllProfGeomByName(bar.topfloor_name);
                    // Top floor profiles are resolved through AllProfGeomByName instead of the
                    // secondary girder lookup, and a negative height aborts the report in the same
                    // way.
                    if (allProfGeom.h < 0) throw new System.Exception("AllProfGeomByName Error: " + bar.topfloor_name);

                    // Top floor beams are counted as halves, so the count is a double and may end
                    // in .5. With 3 secondaries, 4 spacings and 1 storey: 4 × 4 × 1 × 0.5 = 8.
                    double bnofTopBeam = (bar.r_nofSecond + 1) * bar.r_nofClmSpc * bar.r_nofStoreys * 0.5; //half size by cut edge

                    // Top floor beams are always listed with steel S235, whatever grades the
                    // result holds.
                    if (bar.r_direct == (int)PrimaryDirection.Transverse)
                    {
                        sectionLists.Add(new SectionField
                        {
                            Name = "TopFloor ½ Beam",
                            Count = bnofTopBeam,
                            Profile = bar.topfloor_name,
                            Steel = "S235",
                            Length = bar.l / bar.r_nofClmSpc,
                            Tweight = bar.l / bar.r_nofClmSpc * bnofTopBeam * allProfGeom.G,
                            Tarea = bar.l / bar.r_nofClmSpc * bnofTopBeam * allProfGeom.Um * 1e-6
                        });
                    }
                    else
                    {
                        // For the top floor, the count per width is (nofSecond+1) elements in each
                        // of the nofClmSpc fields of every storey.
                        int secBeamSpc = ((bar.r_nofSecond + 1)) * bar.r_nofClmSpc * bar.r_nofStoreys;

                        SortedDictionary<double, int> secondaryLengths = new SortedDictionary<double, int>();

                        if (bar.r_selrows == 0)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.w, secBeamSpc);
                        }
                        else if (bar.r_selrows == 1)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm1Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.w - bar.r_clm1Pos, secBeamSpc);
                        }
                        else if (bar.r_selrows == 2)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm2Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.w - bar.r_clm2Pos, secBeamSpc);
                        }
                        else if (bar.r_selrows == 3)
                        {
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm1Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.r_clm2Pos - bar.r_clm1Pos, secBeamSpc);
                            SetResultLengthHasMap(ref secondaryLengths, bar.w - bar.r_clm2Pos, secBeamSpc);
                        }

                        foreach (var pair in secondaryLengths)
                        {
                            // Count, weight and area are each halved here, matching the half beams
                            // of the transverse case.
                            sectionLists.Add(new SectionField
                            {
                                Name = "TopFloor ½ Beam",
                                Count = pair.Value*0.5,
                                Profile = bar.topfloor_name,
                                Steel = "S235",
                                Length = pair.Key,
                                Tweight = pair.Key*pair.Value*0.5*allProfGeom.G,
                                Tarea = pair.Key*pair.Value*0.5*allProfGeom.Um*1e-6
                            });
                        }

                    }

                }


                //Primary Girder
                ProfGeom girderProfGeom = sgCalculator.PrimaryGirderProfGeomByName(bar.r_pri_beam_name);
                // The primary beam lookup is the same for top floors and other floors.
                if (girderProfGeom.h < 0) throw new System.Exception("GirderProfGeomByName Error: " + bar.r_pri_beam_name);

                // Primary beams are given the bar width as length when transverse and the full bar
                // length when longitudinal.
                if (bar.r_direct == (int)PrimaryDirection.Transverse)
                {
                    sectionLists.Add(new SectionField { Name = "Primary Beam"
                        , Count = nofPrimaryBeam, Profile = bar.r_pri_beam_name
                        , Steel = "S" + bar.r_pri_beam_steel
                        , Length = bar.w
                        , Tweight = bar.w*nofPrimaryBeam*girderProfGeom.G
                        , Tarea = bar.w*nofPrimaryBeam*girderProfGeom.Um*1e-6
                    });
                }
                else
                {
                    sectionLists.Add(new SectionField {Name = "Primary Beam"
                        , Count = nofPrimaryBeam
                        , Profile = bar.r_pri_beam_name
                        , Steel = "S" + bar.r_pri_beam_steel
                        , Length = bar.l
                        , Tweight = bar.l*nofPrimaryBeam*girderProfGeom.G
                        , Tarea = bar.l*nofPrimaryBeam*girderProfGeom.Um*1e-6});
                }

                //Columns
                SortedDictionary<string, int> columnOuSets = new SortedDictionary<string, int>();
                // Column groups are keyed by profile and steel joined with ;;, so storeys sharing
                // both end up under one key and are listed in key order.
                SortedDictionary<string, int> columnInSets = new SortedDictionary<string, int>();
                // Every column gets the same length: the current model's room height plus the
                // result's actual construction height plus the model's additional height, e.g.
                // 3000 + 450 + 100 = 3550 mm.
                double lengthColumn = sodModel.RoomHeight() + buildingResult.actual_construct_height + sodModel.FlexibilityHeight();

                for (int idx = 0; idx < bar.r_nofStoreys; idx++)
                {
                    // Storeys are read from the end of the arrays as in the summary rows, with two
                    // external rows of nofClmSpc + 1 columns each.
                    SetResultColumnHasMap(ref columnOuSets, bar.r_prfOuClmsName[nofFloors - idx - 1] + ";;"  + "S" + (bar.r_stlOuClms[nofFloors - idx - 1]).ToString(), (bar.r_nofClmSpc + 1) * 2);

                    // Internal columns are added only when the bar has at least one internal row,
                    // nofClmSpc + 1 per row.
                    if (barNofRows > 0)
                    {
                        SetResultColumnHasMap(ref columnInSets, bar.r_prfInClmsName[nofFloors - idx - 1] + ";;" + "S" + (bar.r_stlInClms[nofFloors - idx - 1]).ToString(), (bar.r_nofClmSpc + 1) * barNofRows);
                    }
                }

                foreach (var pair in columnOuSets)
                {
                    // The key is split back at ;; into profile name and steel grade, and the
                    // profile geometry is looked up again for weight and area.
                    string[] profSteelTokens = pair.Key.Split(new string[] { ";;" }, StringSplitOptions.None);
                    string prof = profSteelTokens[0];
                    string steel = profSteelTokens[1];

                    ProfGeom rowProfGeom = sgCalculator.ColumnProfGeomByName(prof);
                    // Unresolved column profiles abort the report like the beam lookups.
                    if (rowProfGeom.h < 0) throw new System.Exception("ColumnProfGeomByName Error: " + prof);

                    sectionLists.Add(new SectionField { Name = "Column-External"
                        , Count = pair.Value, Profile = prof
                        , Steel = steel
                        , Length = lengthColumn
                        , Tweight = lengthColumn*pair.Value*rowProfGeom.G
                        , Tarea = lengthColumn*pair.Value*rowProfGeom.Um*1e-6});
                }

                // Internal groups follow the external ones, so each bar lists its external columns
                // first.
                foreach (var pair in columnInSets)
                {
                    string[] profSteelTokens = pair.Key.Split(new string[] { ";;" }, StringSplitOptions.None);
                    string prof = profSteelTokens[0];
                    string steel = profSteelTokens[1];

                    ProfGeom rowProfGeom = sgCalculator.ColumnProfGeomByName(prof);
                    if (rowProfGeom.h < 0) throw new System.Exception("ColumnProfGeomByName Error: " + prof);

                    sectionLists.Add(new SectionField { Name = "Column-Internal"
                        , Count = pair.Value, Profile = prof
                        , Steel = steel
                        , Length = lengthColumn
                        , Tweight = lengthColumn*pair.Value*rowProfGeom.G
                        , Tarea = lengthColumn*pair.Value*rowProfGeom.Um*1e-6});
                }


            }



            // Four columns, matching the span arithmetic in makeBarResultTable; all summary rows
            // go into the single row group added below.
            Table mainTable = new Table();
            mainTable.CellSpacing = 0.0;
            mainFlowDocument.Blocks.Add(mainTable);
            mainTable.Background = Brushes.White;
            mainTable.Columns.Add(new TableColumn());
            mainTable.Columns.Add(new TableColumn());
            mainTable.Columns.Add(new TableColumn());
            mainTable.Columns.Add(new TableColumn());
            mainTable.RowGroups.Add(new TableRowGroup());



            //add report fields
            Action<List<ReportField>> makeBarResultTable = (fields) =>
            {
                // Shading restarts for each field list, so every block begins with a white row and
                // then alternates with light grey.
                int lineIndex = 0;
                foreach (ReportField field in fields)
                {
                    mainTable.RowGroups[0].Rows.Add(new TableRow());
                    TableRow currentRow = mainTable.RowGroups[0].Rows.Last();

                    if (lineIndex++ % 2 == 0) currentRow.Background = Brushes.White;
                    else currentRow.Background = new SolidColorBrush(Color.FromArgb(255, 230, 230, 230));

                    // Font size is set on the row, so all its cells share it.
                    currentRow.FontSize = field.fz;

                    currentRow.Cells.Add(new TableCell(new Paragraph(new Run(field.k1))));
                    // The key cell spans span1 columns; with span1 of 4 or more the row holds only
                    // this cell.
                    currentRow.Cells[0].ColumnSpan = field.span1;

                    // The value cell is added only if both spans fit in four columns; Cells[1] is
                    // then that value cell.
                    if (field.span1 < 4 && field.span1 + field.span2 <= 4)
                    {
                        currentRow.Cells.Add(new TableCell(new Paragraph(new Run(field.v1))));
                        currentRow.Cells[1].ColumnSpan = field.span2;
                    }

                    // Remaining cells fill the row to four columns: a span total of 3 leaves one
                    // column for k2, a total of 2 leaves two for k2 and v2. With spans 1 and 1 the
                    // row reads k1, v1, k2, v2; with 1 and 3 it reads k1 and a three-column v1.
                    if (field.span1 < 4 && field.span1 + field.span2 == 3)
                    {
                        currentRow.Cells.Add(new TableCell(new Paragraph(new Run(field.k2))));
                    }

                    if (field.span1 < 4 && field.span1 + field.span2 == 2)
                    {
                        currentRow.Cells.Add(new TableCell(new Paragraph(new Run(field.k2))));
                        currentRow.Cells.Add(new TableCell(new Paragraph(new Run(field.v2))));
                    }


                    // Every cell of the row gets the same padding and thin grey border; Thickness
                    // order is left, top, right, bottom.
                    foreach (TableCell cell in currentRow.Cells)
                    {
                        cell.Padding = new Thickness(4, 2, 4, 2);
                        cell.BorderThickness = new Thickness(0.5, 0.5, 0.5, 0.5);
                        cell.BorderBrush = Brushes.Gray;
                    }



                }

                // An empty row after each block separates the title block and the bars.
                mainTable.RowGroups[0].Rows.Add(new TableRow());
                TableRow lastRowItem = mainTable.RowGroups[0].Rows.Last();
                lastRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            };

            // The title block comes first, then one block per bar in bar order.
            makeBarResultTable(fieldsResultTitle);
            foreach (List<ReportField> fields in fieldsBarValues)
            {
                makeBarResultTable(fields);
            }





            //Section List Table
            Paragraph spaceParagraph = new Paragraph();
            // An empty paragraph puts space between the summary table and the section list table.
            spaceParagraph.Inlines.Add(new Run(""));
            mainFlowDocument.Blocks.Add(spaceParagraph);

            Table tableSectionList = new Table();
            tableSectionList.CellSpacing = 0.0;
            mainFlowDocument.Blocks.Add(tableSectionList);
            tableSectionList.Background = Brushes.White;

            // Seven columns: name, count, profile, steel, length, summed weight and summed area.
            int table2NofCol = 7;
            for (int idx = 0; idx < table2NofCol; idx++) tableSectionList.Columns.Add(new TableColumn());

            Action<List<List<SectionField>>> makeSectionListTable = (sectionLists) =>
            {
                // lineIndex is both the bar counter and the index into barResults, so sectionLists
                // must be in bar order and no longer than barResults.
                int lineIndex = 0;

                // Grand totals across all bars, accumulated from each bar's subtotals.
                double totalWeight = 0.0;
                double totalArea = 0.0;

                foreach (var fields in sectionLists)
                {
                    var barItem = buildingResult.barResults[lineIndex];


                    // A row group is added per bar, but every row is appended to RowGroups[0], so
                    // all bars' rows sit in the first group in order.
                    tableSectionList.RowGroups.Add(new TableRowGroup());
                    tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                    // The group title reads, for example, Section List:   Bar 1  12.00m x 30.00m
                    // Transverse, width before length, with invariant culture for the decimal
                    // point.
                    tableSectionList.RowGroups[0].Rows.Last().Cells.Add(new TableCell(new Paragraph(new Run("Section List:   Bar " + (lineIndex + 1) + "  " + (barItem.w * 0.001).ToString("0.00m",CultureInfo.InvariantCulture) + " x " + (barItem.l * 0.001).ToString("0.00m", CultureInfo.InvariantCulture) + ((barItem.r_direct == (int)PrimaryDirection.Transverse) ? "   Transverse" : "   Longitudional"))))); //Group Title
                    tableSectionList.RowGroups[0].Rows.Last().Cells[0].ColumnSpan = table2NofCol;
                    tableSectionList.RowGroups[0].Rows.Last().Cells[0].Padding = new Thickness(4, 2, 4, 2);
                    // A 2.0 top border marks the start of each bar's group.
                    tableSectionList.RowGroups[0].Rows.Last().Cells[0].BorderThickness = new Thickness(0.5, 2.0, 0.5, 0.5);
                    tableSectionList.RowGroups[0].Rows.Last().Cells[0].BorderBrush = Brushes.Gray;


                    tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                    var paramRowItem = tableSectionList.RowGroups[0].Rows.Last();
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Name"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Count"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Profile"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Steel"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Length [mm]"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("∑ Weight [kg]"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("∑ Area [m²]"))));
                    foreach (TableCell cell in paramRowItem.Cells)
                    {
                        cell.Padding = new Thickness(4, 2, 4, 2);
                        // A thicker bottom border separates the header from the data rows.
                        cell.BorderThickness = new Thickness(0.5, 0.5, 0.5, 1.0);
                        cell.BorderBrush = Brushes.Gray;
                    }


                    double subWeight = 0.0;
                    double subArea = 0.0;

                    // Data rows alternate starting with grey, the opposite of the summary table.
                    int rowIdx = 0;
                    foreach (var field in fields)
                    {
                        tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                        paramRowItem = tableSectionList.RowGroups[0].Rows.Last();

                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Name))));
                        // Count uses 0.# so half top floor beams show as e.g. 8.5 while whole
                        // counts show without decimals.
                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Count.ToString("0.#",CultureInfo.InvariantCulture)))));
                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Profile))));
                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Steel))));
                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Length.ToString("0.0",CultureInfo.InvariantCulture)))));
                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Tweight.ToString("0.000E+0",CultureInfo.InvariantCulture)))));
                        paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(field.Tarea.ToString("0.000E+0", CultureInfo.InvariantCulture)))));

                        // Subtotals are summed from the unrounded field values, not from the
                        // formatted text.
                        subWeight += field.Tweight;
                        subArea += field.Tarea;

                        foreach (TableCell cell in paramRowItem.Cells)
                        {
                            cell.Padding = new Thickness(4, 2, 4, 2);
                            // Data rows have only vertical borders, so they read as one block
                            // between header and summation.
                            cell.BorderThickness = new Thickness(0.5, 0.0, 0.5, 0.0);
                            cell.BorderBrush = Brushes.Gray;
                        }

                        if (rowIdx++ % 2 == 0) paramRowItem.Background = new SolidColorBrush(Color.FromArgb(255, 230, 230, 230));
                        else paramRowItem.Background = Brushes.White;

                    }

                    totalWeight += subWeight;
                    totalArea += subArea;


                    // The summation row fills all seven columns, leaving the middle ones empty,
                    // with subtotals under the weight and area headers; its 2 bottom border closes
                    // the bar's group.
                    tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                    paramRowItem = tableSectionList.RowGroups[0].Rows.Last();
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Summation"))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(subWeight.ToString("0.000E+0",CultureInfo.InvariantCulture)))));
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(subArea.ToString("0.000E+0",CultureInfo.InvariantCulture)))));
                    foreach (TableCell cell in paramRowItem.Cells)
                    {
                        cell.Padding = new Thickness(4, 2, 4, 2);
                        cell.BorderThickness = new Thickness(0.5, 1.0, 0.5, 2);
                        cell.BorderBrush = Brushes.Gray;
                    }


                    // An empty row separates this bar's group from the next.
                    tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                    paramRowItem = tableSectionList.RowGroups[0].Rows.Last();
                    paramRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));

                    lineIndex++;
                }

                // After all bars, a header row repeats the weight and area labels in the last two
                // columns above the grand totals.
                tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                var summaryTitleRowItem = tableSectionList.RowGroups[0].Rows.Last();
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run("∑ Weight [kg]"))));
                summaryTitleRowItem.Cells.Add(new TableCell(new Paragraph(new Run("∑ Area [m²]"))));

                tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                var summaryRowItem = tableSectionList.RowGroups[0].Rows.Last();
                // Total Summation holds the sum of every bar's subtotals; with no bars it shows
                // 0.000E+0.
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run("Total Summation"))));
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run(totalWeight.ToString("0.000E+0",CultureInfo.InvariantCulture)))));
                summaryRowItem.Cells.Add(new TableCell(new Paragraph(new Run(totalArea.ToString("0.000E+0",CultureInfo.InvariantCulture)))));
                foreach (TableCell cell in summaryRowItem.Cells)
                {
                    cell.Padding = new Thickness(4, 2, 4, 2);
                    // Thick top and bottom borders set the grand total apart.
                    cell.BorderThickness = new Thickness(0.5, 2.0, 0.5, 2.0);
                    cell.BorderBrush = Brushes.Gray;
                }

                // A trailing empty row closes the section list table.
                tableSectionList.RowGroups[0].Rows.Add(new TableRow());
                var lastRowItem = tableSectionList.RowGroups[0].Rows.Last();
                lastRowItem.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            };


            // Section rows are built only after the summary table is filled, so the document reads
            // summary, spacer, section list.
            makeSectionListTable(fieldListMaterialLists);




            // The caller receives the finished document; nothing here shows or prints it.
            return mainFlowDocument;
        }


    }
}
