/*
 * Updates one entity record whose address arrives in A0, using a step number kept in its halfword
 * at +44. Step 0 fetches a block of linked 52-byte nodes through a function pointer and seeds 17
 * nodes plus the 32 that follow. It also sets targets in +128, +138 and +142. Step 1 raises +126
 * by 40 toward +128, and step 2 lowers it by 20 and destroys the entity once it drops below zero.
 * Every call that does not destroy the entity walks the 17 seeded nodes, writes one 28-byte record
 * per node into the work block starting at 0x1F800034, and then turns those records into 16 pairs
 * of nodes with positions and colour bytes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat {
    /// <summary>
    /// Splits a signed 64-bit product into LO (low 32 bits) and HI (high 32 bits). For product -2,
    /// LO becomes 0xFFFFFFFE and HI becomes 0xFFFFFFFF. Callers here read only LO, so every product
    /// is truncated to 32 bits.
    /// </summary>
    private static void SetHiLo(CpuContext c, long product) {
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BACF4_from_cat(CpuContext c, IMemory m) {
        // The cast requires m to be a PSMemory; any other IMemory makes it throw
        // InvalidCastException.
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 13274u);
        // Opens a 104-byte frame. S0 to S7, FP and RA are saved at +64 to +100 and restored from
        // the same slots before returning. SP+16 is the output word of the function pointer called
        // in the draw loop.
        c.SP = c.SP - 104u;
        a.WriteU32(c.SP + 80u, c.S4);
        // S4 keeps the entity address for the whole routine; every "+offset" below is relative to
        // it.
        c.S4 = c.A0;
        a.WriteU32(c.SP + 100u, c.RA);
        a.WriteU32(c.SP + 96u, c.FP);
        a.WriteU32(c.SP + 92u, c.S7);
        a.WriteU32(c.SP + 88u, c.S6);
        a.WriteU32(c.SP + 84u, c.S5);
        a.WriteU32(c.SP + 76u, c.S3);
        a.WriteU32(c.SP + 72u, c.S2);
        a.WriteU32(c.SP + 68u, c.S1);
        a.WriteU32(c.SP + 64u, c.S0);
        c.V1 = a.ReadU16(c.S4 + 44u);
        // Entity +2 and +6 get the halfwords at 0x800733DA and 0x800733DE. The draw part reads
        // these same two addresses again, as the base x and as FP.
        a.WriteU16(c.S4 + 2u, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 13278u);
        a.WriteU16(c.S4 + 6u, (ushort)c.V0);
        c.V0 = 1u;
        bool destroyed = false;
        // Step 1: +126 grows by 40 per call and is compared with +128 as signed halfwords. For
        // example, 760 becomes 800, which exceeds 768, so +126 is clamped to 768, +60 is cleared
        // and +44 moves to 2.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < (int)2) ? 1u : 0u;
            c.V0 = a.ReadU16(c.S4 + 126u);
            c.V1 = (uint)((int)(short)a.ReadU16(c.S4 + 128u));
            c.V0 = c.V0 + 40u;
            a.WriteU16(c.S4 + 126u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.V1;
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V1 != 0) {
                c.V0 = a.ReadU16(c.S4 + 44u);
                a.WriteU16(c.S4 + 126u, (ushort)c.A0);
                a.WriteU16(c.S4 + 60u, (ushort)0u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S4 + 44u, (ushort)c.V0);
            }
        } else {
            c.V0 = ((int)c.V1 < (int)2) ? 1u : 0u;
            if (c.V0 != 0) {
                // Step 0 does the one-time setup. InitializeEntity_rcat is called with A0 =
                // 0x80180FDC, not with the entity pointer.
                if (c.V1 == 0) {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 4060u;
                    c.RA = 0x801B2470u;
                    InitializeEntity_rcat(c, m);
                    c.A0 = 3u;
                    c.V0 = 0x80040000u;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 49u;
                    c.RA = 0x801B2488u;
                    // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 3 and A1
                    // = 49. Its V0 result, sign-extended from 16 bits, is a node index; -1 is
                    // stored in +100 and leads to destruction with no drawing.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0xFFFFFFFFu;
                    if (c.V0 == c.V1) {
                        a.WriteU32(c.S4 + 100u, c.V0);
                        destroyed = true;
                    } else {
                        a.WriteU32(c.S4 + 100u, c.V0);
                        c.S3 = 0u;
                        c.T1 = 1u;
                        c.T0 = 8u;
                        c.A3 = 0x80180000u;
                        c.A3 = c.A3 + 5028u;
                        c.A2 = 1u;
                        c.A1 = 0x80180000u;
                        c.A1 = c.A1 + 4992u;
                        c.V1 = a.ReadU32(c.S4 + 100u);
                        c.V0 = 0x840000u;
                        a.WriteU32(c.S4 + 52u, c.V0);
                        // Builds 52 * index from shifts: 3n, then 12n, then 13n, then 52n. For n =
                        // 2 this gives 6, 24, 26, 104. Adding base 0x80086FEC gives the first
                        // node, which is saved at +132 for the per-frame walk.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        a.WriteU32(c.S4 + 132u, c.S0);
                        // Seeds 17 nodes linked through the word at +0; the break at S3 = 17 ends
                        // the loop before the idx cap. Node k gets +32 = 1 + 3k, +34 and +46 from
                        // the halfword tables at 0x80181380 and 0x801813A4, +44 = (k << 10) & 4095
                        // and +20 = (k << 7) & 4095. For k = 5 these are 16, 1024 and 640.
                        for (int idx = 0; idx < 18; idx++) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            a.WriteU8(c.S0 + 7u, (byte)c.T1);
                            a.WriteU16(c.S0 + 50u, (ushort)c.T0);
                            c.A0 = a.ReadU16(c.A1);
                            a.WriteU16(c.S0 + 32u, (ushort)c.A2);
                            c.A2 = c.A2 + 3;
                            c.A1 = c.A1 + 2;
                            c.V0 = c.S3 << 10;
                            c.V1 = c.S3 << 7;
                            c.S3 = c.S3 + 1;
                            c.V0 = c.V0 & 4095u;
                            c.V1 = c.V1 & 4095u;
                            a.WriteU16(c.S0 + 34u, (ushort)c.A0);
                            c.A0 = a.ReadU16(c.A3);
                            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            c.V0 = ((int)c.S3 < (int)17) ? 1u : 0u;
                            a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                            a.WriteU16(c.S0 + 46u, (ushort)c.A0);
                            c.S0 = a.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.A3 = c.A3 + 2;
                        }
                        c.A3 = c.A3 + 2;
                        c.S3 = 0u;
                        c.T1 = 565u;
                        c.T0 = 207u;
                        c.A3 = 95u;
                        c.A2 = 516u;
                        c.A1 = 64u;
                        // Continues along the same list for 32 more nodes, with the break at S3 =
                        // 32. Each node gets the pair 565/207 in +50/+38, or 516/95 when entity
                        // +48 is nonzero. Bytes +4 to +6 are set to 64, and the word at +4 is
                        // copied to +16, +28 and +40.
                        for (int idx = 0; idx < 37; idx++) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            a.WriteU16(c.S0 + 50u, (ushort)c.T1);
                            a.WriteU16(c.S0 + 38u, (ushort)c.T0);
                            c.V0 = a.ReadU16(c.S4 + 48u);
                            if (c.V0 == 0) {
                                c.S3 = c.S3 + 1;
                            } else {
                                c.S3 = c.S3 + 1;
                                a.WriteU16(c.S0 + 38u, (ushort)c.A3);
                                a.WriteU16(c.S0 + 50u, (ushort)c.A2);
                            }
                            a.WriteU8(c.S0 + 6u, (byte)c.A1);
                            a.WriteU8(c.S0 + 5u, (byte)c.A1);
                            a.WriteU8(c.S0 + 4u, (byte)c.A1);
                            c.V0 = a.ReadU32(c.S0 + 4u);
                            c.V1 = a.ReadU32(c.S0 + 4u);
                            c.A0 = a.ReadU32(c.S0 + 4u);
                            a.WriteU32(c.S0 + 16u, (uint)c.V0);
                            c.V0 = ((int)c.S3 < (int)32) ? 1u : 0u;
                            a.WriteU32(c.S0 + 28u, (uint)c.V1);
                            a.WriteU32(c.S0 + 40u, (uint)c.A0);
                            c.S0 = a.ReadU32(c.S0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V0 = 768u;
                        }
                        // +128 is the ceiling that step 1 ramps +126 toward: 768, or 1280 when +48
                        // is nonzero. +142 starts at 256, which leaves the (node +32 * +142) >> 8
                        // scale in the draw loop unchanged.
                        c.V0 = 768u;
                        c.V1 = a.ReadU16(c.S4 + 48u);
                        if (c.V1 == 0) {
                            a.WriteU16(c.S4 + 128u, (ushort)c.V0);
                        } else {
                            a.WriteU16(c.S4 + 128u, (ushort)c.V0);
                            c.V0 = 1280u;
                            a.WriteU16(c.S4 + 128u, (ushort)c.V0);
                        }
                        c.V0 = 1u;
                        a.WriteU16(c.S4 + 138u, (ushort)c.V0);
                        c.V0 = 256u;
                        a.WriteU16(c.S4 + 142u, (ushort)c.V0);
                    }
                }
            } else {
                // Step 2: for example, +126 = 10 becomes -10 as a signed halfword, so bit 31 is
                // set after the << 16; +126 is then zeroed and the entity destroyed. Steps 3 and
                // above match no branch and go straight to drawing.
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU16(c.S4 + 126u);
                    c.V0 = c.V0 - 20u;
                    a.WriteU16(c.S4 + 126u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        a.WriteU16(c.S4 + 126u, (ushort)0u);
                        destroyed = true;
                    }
                }
            }
        }
        if (destroyed) {
            c.A0 = c.S4;
            c.RA = 0x801B263Cu;
            // Destruction skips all drawing; DestroyEntity_rcat receives the entity pointer in A0.
            DestroyEntity_rcat(c, m);
        } else {
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 13272u;
            c.V0 = a.ReadU32(c.S4 + 136u);
            c.S0 = a.ReadU32(c.S4 + 132u);
            // +136 is the per-step x increment in 16.16 form and grows by 8192, which is 0.125, on
            // every drawn call. S5 picks it up below.
            c.V0 = c.V0 + 8192u;
            a.WriteU32(c.S4 + 136u, (uint)c.V0);
            c.V0 = a.ReadU16(c.S4 + 20u);
            c.S2 = 0x80070000u;
            // Start x is the signed halfword at 0x800733DA, moved 16 toward negative when +20 is
            // nonzero, otherwise toward positive, then shifted into 16.16 form. For example, 100
            // with +20 = 0 becomes 116 << 16 = 0x00740000.
            c.S2 = (uint)((int)(short)a.ReadU16(c.S2 + 13274u));
            if (c.V0 != 0) {
                c.S2 = c.S2 - 16u;
            } else {
                c.S2 = c.S2 + 16u;
            }
            c.S2 = c.S2 << 16;
            // S6 and S1 walk the same 28-byte records from 0x1F800034. S6 points at each record's
            // +0 and S1 at its +24, so S1 - 20 through S1 + 0 reach fields +4 through +24.
            c.S6 = 0x1F800000u;
            c.S6 = c.S6 | 52u;
            c.S7 = 0u;
            c.S3 = 0u;
            c.S1 = 0x1F800000u;
            c.S1 = c.S1 | 76u;
            c.S5 = a.ReadU32(c.S4 + 136u);
            c.FP = (uint)((int)(short)a.ReadU16(c.A1 + 6u));
            // Runs 17 iterations (break at S3 = 17) over the first seeded nodes, starting from the
            // pointer in +132. Each step moves x by S5 in the direction that +20 selects.
            for (int idx = 0; idx < 18; idx++) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S4 + 20u);
                if (c.V0 != 0) {
                    c.S2 = c.S2 - c.S5;
                } else {
                    c.S2 = c.S2 + c.S5;
                }
                // While S7 is clear, each step calls the routine at 0x8003C7BC with the integer x,
                // FP, SP+16 and 0. If bit 0 of the word it leaves at SP+16 is set, S5 is negated
                // so later steps move back, +142 gains 16, and S7 blocks further calls this frame.
                if (c.S7 != 0) {
                    c.S3 = c.S3 + 1;
                } else {
                    c.S3 = c.S3 + 1;
                    c.A0 = (uint)((int)c.S2 >> 16);
                    c.A1 = c.FP;
                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80040000u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 0x801B26E4u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0) {
                        c.V0 = (uint)((int)c.S2 >> 16);
                        c.S5 = 0u - c.S5;
                        c.V0 = a.ReadU16(c.S4 + 142u);
                        c.S7 = 1u;
                        c.V0 = c.V0 + 16u;
                        a.WriteU16(c.S4 + 142u, (ushort)c.V0);
                    }
                }
                // Record fields: +0 x, +4 node +44 after adding 256, +6 node +20 after subtracting
                // 64, +8 the scaled node +32, +10 node +34, +12 node +46. The node keeps its
                // advanced +44 and +20, so these angles move on every call.
                c.V0 = (uint)((int)c.S2 >> 16);
                a.WriteU16(c.S6 + 0u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 256u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                a.WriteU16(c.S1 - 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 - 64u;
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                a.WriteU16(c.S1 - 18u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 32u);
                a.WriteU16(c.S1 - 16u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)(short)a.ReadU16(c.S4 + 142u));
                c.V0 = (uint)((int)c.V0 >> 16);
                // Scale is (node +32 * +142) >> 8. For example, 100 * 272 (after one hit) is
                // 27200, and 27200 >> 8 = 106, which overwrites record +8.
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.V1);
                c.A0 = (uint)((int)(short)a.ReadU16(c.S1 - 18u));
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                a.WriteU16(c.S1 - 16u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 34u);
                a.WriteU16(c.S1 - 14u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 46u);
                c.S6 = c.S6 + 28u;
                a.WriteU16(c.S1 - 12u, (ushort)c.V0);
                c.RA = 0x801B2784u;
                // rcos is called with A0 = record +6 and again with 256 added; each V0 result is
                // shifted right by 6 into +16 and +20. rsin is then called with record +4, and its
                // result >> 4 goes to +24.
                SoTN_main.rcos(c, m);
                c.A0 = (uint)((int)(short)a.ReadU16(c.S1 - 18u));
                c.V0 = (uint)((int)c.V0 >> 6);
                a.WriteU32(c.S1 - 8u, (uint)c.V0);
                c.A0 = c.A0 + 256u;
                c.RA = 0x801B2798u;
                SoTN_main.rcos(c, m);
                c.A0 = (uint)((int)(short)a.ReadU16(c.S1 - 20u));
                c.V0 = (uint)((int)c.V0 >> 6);
                a.WriteU32(c.S1 - 4u, (uint)c.V0);
                c.RA = 0x801B27A8u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                a.WriteU32(c.S1 + 0, (uint)c.V0);
                c.V0 = ((int)c.S3 < (int)17) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 28u;
            }
            c.S1 = c.S1 + 28u;
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 13272u;
            c.V0 = a.ReadU16(c.S4 + 20u);
            c.S2 = 0x80070000u;
            c.S2 = (uint)((int)(short)a.ReadU16(c.S2 + 13274u));
            // S5 becomes the final edge x, which is the base x moved 16 the same way as at the
            // start of the loop.
            if (c.V0 != 0) {
                c.S5 = c.S2 - 16u;
            } else {
                c.S5 = c.S2 - 16u;
                c.S5 = c.S2 + 16u;
            }
            // rsin is called on the signed halfword at 0x800733F6. Its result >> 4, times 5, >> 7,
            // minus 6, plus FP gives T1, the y reference. For example, 4096 gives 256, 1280 and
            // 10, so T1 = FP + 4.
            c.A0 = (uint)((int)(short)a.ReadU16(c.A1 + 30u));
            c.FP = (uint)((int)(short)a.ReadU16(c.A1 + 6u));
            c.RA = 0x801B27F0u;
            SoTN_main.rsin(c, m);
            c.A0 = 0x1F800000u;
            c.A0 = (uint)((int)(short)a.ReadU16(c.A0 + 62u));
            c.V1 = 0x1F800000u;
            c.V1 = a.ReadU32(c.V1 + 76u);
            // Reads record 0: (record +10 * record +24) >> 9 is the y offset added to T1, and T0 =
            // record +8 is the height subtracted for the second y. A2 = record +12 and A3 = signed
            // entity +126 scale the colours.
            SetHiLo(c, (long)(int)c.A0 * (long)(int)c.V1);
            c.T2 = 0x1F800000u;
            c.T2 = a.ReadU32(c.T2 + 68u);
            c.A1 = c.LO;
            c.A2 = 0x1F800000u;
            c.A2 = (uint)((int)(short)a.ReadU16(c.A2 + 64u));
            c.V1 = (uint)((int)c.T2 + 65);
            SetHiLo(c, (long)(int)c.V1 * (long)(int)c.A2);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.T0 = 0x1F800000u;
            c.T0 = a.ReadU16(c.T0 + 60u);
            c.V1 = a.ReadU16(c.S4 + 126u);
            c.A1 = (uint)((int)c.A1 >> 9);
            c.V1 = c.V1 << 16;
            c.A3 = (uint)((int)c.V1 >> 16);
            c.A0 = c.LO;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            SetHiLo(c, (long)(int)c.A0 * (long)(int)c.A3);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.T1 = c.V1 - 6u;
            c.T1 = c.T1 + c.FP;
            c.V0 = c.S5;
            c.V1 = c.T1 + c.A1;
            // Seeds the block at 0x1F800000 with record 0's edge: x at +20 and +44, y at +22, y -
            // T0 at +46, and colour bytes at +16 to +18. The loop below reads these as the
            // previous edge.
            c.At = 0x1F800000u;
            a.WriteU16(c.At + 20u, (ushort)c.V0);
            c.At = 0x1F800000u;
            a.WriteU16(c.At + 44u, (ushort)c.V0);
            c.V0 = c.V1 - c.T0;
            c.At = 0x1F800000u;
            a.WriteU16(c.At + 22u, (ushort)c.V1);
            c.At = 0x1F800000u;
            a.WriteU16(c.At + 46u, (ushort)c.V0);
            // Each colour byte is (record +16 + 65), (record +20 + 65) or (65 - record +16),
            // multiplied by A2 and A3 and divided by 65536. 65535 is added first when the product
            // is negative, so the shift rounds toward zero. For example, 128 * 128 * 768 =
            // 12582912 gives 192.
            c.A0 = c.LO;
            if ((int)c.A0 >= 0) {
                c.A1 = 0x1F800000u;
            } else {
                c.A1 = 0x1F800000u;
                c.V0 = 65535u;
                c.A0 = c.A0 + c.V0;
            }
            c.V0 = 0x1F800000u;
            c.V0 = a.ReadU32(c.V0 + 72u);
            c.V0 = (uint)((int)c.V0 + 65);
            SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A2);
            c.V0 = c.LO;
            SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A3);
            c.V0 = (uint)((int)c.A0 >> 16);
            c.At = 0x1F800000u;
            a.WriteU8(c.At + 16u, (byte)c.V0);
            c.A0 = c.LO;
            if ((int)c.A0 >= 0) {
                c.V0 = 0u - c.T2;
            } else {
                c.V0 = 0u - c.T2;
                c.V0 = 65535u;
                c.A0 = c.A0 + c.V0;
                c.V0 = 0u - c.T2;
            }
            c.V0 = c.V0 + 65;
            SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A2);
            c.V0 = c.LO;
            SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A3);
            c.V0 = (uint)((int)c.A0 >> 16);
            c.At = 0x1F800000u;
            a.WriteU8(c.At + 17u, (byte)c.V0);
            c.A0 = c.LO;
            if ((int)c.A0 >= 0) {
                c.V1 = c.V1 << 16;
            } else {
                c.V1 = c.V1 << 16;
                c.V0 = 65535u;
                c.A0 = c.A0 + c.V0;
            }
            c.V0 = (uint)((int)c.A0 >> 16);
            c.At = 0x1F800000u;
            a.WriteU8(c.At + 18u, (byte)c.V0);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A2 = y + T0, both as signed halfwords; this is record 0's lower y, which the first
            // second-node takes at +34.
            c.A2 = c.V1 + c.V0;
            c.S6 = 0x1F800000u;
            c.S6 = c.S6 | 80u;
            c.S3 = 0u;
            c.T0 = 65535u;
            c.T2 = 3u;
            c.A0 = 0x1F800000u;
            c.A0 = c.A0 | 88u;
            // Runs 16 iterations (break at S3 = 16), each filling two consecutive nodes from the
            // 32 seeded second, using records 1 onward. S6 points at each record's +0 and A0 at
            // its +8.
            for (int idx = 0; idx < 17; idx++) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Moves the block's +20 and +44 words to +8 and +32, so the previous edge becomes
                // the old edge in both the block and the node.
                c.V0 = a.ReadU32(c.A1 + 20u);
                a.WriteU32(c.A1 + 8u, (uint)c.V0);
                a.WriteU32(c.S0 + 8u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A1 + 44u);
                a.WriteU32(c.A1 + 32u, (uint)c.V0);
                a.WriteU32(c.S0 + 32u, (uint)c.V0);
                c.V0 = a.ReadU16(c.S6 + 0u);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                // Upper y = T1 + (record +10 * record +24) >> 9, written to +22. +46 gets that y
                // minus record +8.
                c.V1 = (uint)((int)(short)a.ReadU16(c.A0 + 2u));
                c.V0 = a.ReadU32(c.A0 + 16u);
                SetHiLo(c, (long)(int)c.V1 * (long)(int)c.V0);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 9);
                c.V0 = c.T1 + c.V0;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 22u);
                c.V1 = a.ReadU16(c.A0 + 0u);
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A1 + 16u);
                a.WriteU32(c.A1 + 4u, (uint)c.V0);
                a.WriteU32(c.S0 + 4u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A0 + 8u);
                c.V1 = (uint)((int)(short)a.ReadU16(c.A0 + 4u));
                c.V0 = c.V0 + 65;
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.V1);
                c.V0 = c.LO;
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A3);
                c.V0 = c.LO;
                // As before the loop, T0 = 65535 makes the >> 16 round toward zero for negative
                // products; only the low byte is stored.
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + c.T0;
                }
                c.V0 = c.V0 >> 16;
                a.WriteU8(c.A1 + 16u, (byte)c.V0);
                a.WriteU8(c.S0 + 16u, (byte)c.V0);
                c.V0 = a.ReadU32(c.A0 + 12u);
                c.V1 = (uint)((int)(short)a.ReadU16(c.A0 + 4u));
                c.V0 = c.V0 + 65;
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.V1);
                c.V0 = c.LO;
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A3);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + c.T0;
                }
                c.V0 = c.V0 >> 16;
                a.WriteU8(c.A1 + 17u, (byte)c.V0);
                a.WriteU8(c.S0 + 17u, (byte)c.V0);
                c.V0 = a.ReadU32(c.A0 + 8u);
                c.V1 = (uint)((int)(short)a.ReadU16(c.A0 + 4u));
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 65;
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.V1);
                c.V0 = c.LO;
                SetHiLo(c, (long)(int)c.V0 * (long)(int)c.A3);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + c.T0;
                }
                c.V0 = c.V0 >> 16;
                a.WriteU8(c.A1 + 18u, (byte)c.V0);
                a.WriteU8(c.S0 + 18u, (byte)c.V0);
                // When entity +48 is nonzero, the colour words at +4 and +16 are also copied to
                // +28 and +40 of the node.
                c.V0 = a.ReadU16(c.S4 + 48u);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU32(c.A1 + 4u);
                    a.WriteU32(c.S0 + 28u, (uint)c.V0);
                    c.V0 = a.ReadU32(c.A1 + 16u);
                    a.WriteU32(c.S0 + 40u, (uint)c.V0);
                }
                a.WriteU8(c.S0 + 7u, (byte)c.T2);
                // The second node takes the block's words at +4, +8, +16, +20, +32 and +44,
                // sharing the first node's edges and colours before its y fields change.
                c.S0 = a.ReadU32(c.S0);
                c.V0 = a.ReadU32(c.A1 + 8u);
                a.WriteU32(c.S0 + 8u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A1 + 20u);
                a.WriteU32(c.S0 + 20u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A1 + 32u);
                a.WriteU32(c.S0 + 32u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A1 + 44u);
                a.WriteU32(c.S0 + 44u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A1 + 4u);
                a.WriteU32(c.S0 + 4u, (uint)c.V0);
                c.V0 = a.ReadU32(c.A1 + 16u);
                a.WriteU32(c.S0 + 16u, (uint)c.V0);
                c.V0 = a.ReadU16(c.S4 + 48u);
                if (c.V0 == 0) {
                    c.S3 = c.S3 + 1;
                } else {
                    c.S3 = c.S3 + 1;
                    c.V0 = a.ReadU32(c.A1 + 4u);
                    a.WriteU32(c.S0 + 28u, (uint)c.V0);
                    c.V0 = a.ReadU32(c.A1 + 16u);
                    a.WriteU32(c.S0 + 40u, (uint)c.V0);
                }
                // Second node: +34 = the previous lower y held in A2, and +46 = upper y + record
                // +8. That sum becomes A2 for the next iteration.
                a.WriteU16(c.S0 + 34u, (ushort)c.A2);
                c.V1 = (uint)((int)(short)a.ReadU16(c.A0 + 0u));
                c.A0 = c.A0 + 28;
                c.V0 = a.ReadU16(c.A1 + 22u);
                a.WriteU8(c.S0 + 7u, (byte)c.T2);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A2 = c.V0 + c.V1;
                c.V0 = ((int)c.S3 < (int)16) ? 1u : 0u;
                a.WriteU16(c.S0 + 46u, (ushort)c.A2);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.S6 = c.S6 + 28u;
            }
            c.S6 = c.S6 + 28u;
        }
        // Restores the saved registers and releases the frame, whether or not the entity was
        // destroyed.
        c.RA = a.ReadU32(c.SP + 100u);
        c.FP = a.ReadU32(c.SP + 96u);
        c.S7 = a.ReadU32(c.SP + 92u);
        c.S6 = a.ReadU32(c.SP + 88u);
        c.S5 = a.ReadU32(c.SP + 84u);
        c.S4 = a.ReadU32(c.SP + 80u);
        c.S3 = a.ReadU32(c.SP + 76u);
        c.S2 = a.ReadU32(c.SP + 72u);
        c.S1 = a.ReadU32(c.SP + 68u);
        c.S0 = a.ReadU32(c.SP + 64u);
        c.SP = c.SP + 104u;
    }
}
