/*
 * Runs one update of an entity whose base address arrives in A0, choosing a handler from a
 * nine-word address table indexed by the step halfword at offset 44 and running the matching case
 * inline. The states set the entity up, narrow a mode halfword at 86 from a dispatched call's
 * result, set the words at 8 and 12 from the distance and angle between the halfword pairs 138/142
 * and 2/6, and run two sequences driven by a sub-step halfword at 46. S1 holds the entity
 * throughout, and S0, S2 and S3 carry values across helper calls. That is why the prologue saves
 * them and RA in a 40-byte stack frame that the epilogue restores.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D54E4(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException when m is not a PSMemory; every memory access below
        // goes through mem, while calls still pass the original m.
        var mem = (PSMemory) m;
        // Opens a 40-byte frame with S0 to S3 and RA stored at offsets 16 to 32; the epilogue at
        // the bottom, reached by every case except default, reads them back.
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the entity pointer for the whole method because A0 is overwritten as the
        // argument of every call.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // If bit 256 of the word at offset 52 is set while the step is 0 to 7, a dispatched call
        // with A0 = 8 is made first; the step is read again afterwards, so the switch uses its
        // value as it stands after that call.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 < 8 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 8;
                // Each call loads RA with a fixed address tied to its own call site before control
                // is transferred.
                c.RA = 2149406000u;
                Dispatcher.Call(c, m, 2149336440u);
            }
        }
        // Steps 0 to 8 index the table at 0x801d2000 - 4844 + step * 4, so step 3 reads the word
        // 12 bytes in; a step of 9 or more skips the table and goes straight to the epilogue.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 9 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u; // 0x801d2000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 4844);
            // The fetched word is matched against the handler addresses implemented here; any
            // other value is handed to the dispatcher.
            switch (c.V0)
            {
                case 0x801D555Cu:
                    // Setup initializes the entity from the data at 0x80190000 + 2984, sets the
                    // mode at 86 to 7, adds 2 to the halfword at 36 and ends with a dispatched
                    // call with A0 = 3.
                    c.A0 = 2149056512u; // 0x80190000
                    c.A0 = c.A0 + 2984;
                    c.RA = 2149406060u;
                    TE1_InitializeEntity(c, m);
                    c.A0 = 3;
                    c.V0 = mem.ReadU16(c.S1 + 36);
                    c.V1 = 7;
                    mem.WriteU16(c.S1 + 86, (ushort) c.V1);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.S1 + 36, (ushort) c.V0);
                    c.RA = 2149406088u;
                    Dispatcher.Call(c, m, 2149336440u);
                    break;

                case 0x801D5590u:
                    c.RA = 2149406104u;
                    // The low bit of the side result is inverted into offset 20, so a result of 0
                    // stores 1 and a result of 1 stores 0.
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 20, (ushort) c.V0);
                    c.RA = 2149406120u;
                    Dispatcher.Call(c, m, 2149333476u);
                    // S3 keeps the dispatched result while the mode at 86 is narrowed from 8: 64
                    // or more keeps 8, 32 to 63 gives 7, and anything below 32 gives 6, negatives
                    // included because the comparisons are signed; for example, 40 ends as 7.
                    c.S3 = c.V0;
                    c.V0 = 8;
                    mem.WriteU16(c.S1 + 86, (ushort) c.V0);
                    c.V0 = (int) c.S3 < 64 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 7;
                    }
                    else
                    {
                        c.V0 = 7;
                        mem.WriteU16(c.S1 + 86, (ushort) c.V0);
                    }
                    c.V0 = (int) c.S3 < 32 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 6;
                    }
                    else
                    {
                        c.V0 = 6;
                        mem.WriteU16(c.S1 + 86, (ushort) c.V0);
                    }
                    break;

                case 0x801D55D8u:
                {
                    c.RA = 2149406176u;
                    // Mode 8 from the previous state skips the animation call, while modes 6 and 7
                    // run it with the data at 0x80190000 + 10684.
                    func_801C3A98(c, m);
                    c.V1 = (uint) (short) mem.ReadU16(c.S1 + 86);
                    c.V0 = 8;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 10684;
                        c.A1 = c.S1;
                        c.RA = 2149406208u;
                        TE1_AnimateEntity(c, m);
                    }
                    // dx is (short)[138] - (short)[2] and dy is (short)[142] - (short)[6]; only
                    // the low 32 bits of each square are taken from LO, and their sum goes to the
                    // square root.
                    c.V1 = (uint) (short) mem.ReadU16(c.S1 + 138);
                    c.V0 = (uint) (short) mem.ReadU16(c.S1 + 2);
                    c.S3 = c.V1 - c.V0;
                    long dxSquared = (long) (int) c.S3 * (long) (int) c.S3;
                    c.LO = (uint) dxSquared;
                    c.HI = (uint) (dxSquared >> 32);
                    c.V1 = (uint) (short) mem.ReadU16(c.S1 + 142);
                    c.V0 = (uint) (short) mem.ReadU16(c.S1 + 6);
                    c.A1 = c.LO;
                    c.S0 = c.V1 - c.V0;
                    long dySquared = (long) (int) c.S0 * (long) (int) c.S0;
                    c.LO = (uint) dySquared;
                    c.HI = (uint) (dySquared >> 32);
                    c.A0 = c.LO;
                    c.A0 = c.A1 + c.A0;
                    c.RA = 2149406264u;
                    SoTN_main.SquareRoot0(c, m);
                    // The distance is capped at 56: dx 30 and dy 40 give 50, which is kept, while
                    // dx 60 and dy 80 give 100, which becomes 56.
                    c.S2 = c.V0;
                    c.V0 = (int) c.S2 < 57 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.S2 = 56;
                    }
                    // ratan2 receives dy in A0 and dx in A1; its result is sign-extended from 16
                    // bits and kept in S0 as the angle for both the cosine and sine calls.
                    c.A1 = c.S3;
                    c.RA = 2149406292u;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint) ((int) c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149406308u;
                    SoTN_main.rcos(c, m);
                    // The capped distance times the cosine becomes the word at 8, and times the
                    // sine becomes the word at 12; only the low 32 bits of each product are
                    // stored.
                    long cosProduct = (long) (int) c.S2 * (long) (int) c.V0;
                    c.LO = (uint) cosProduct;
                    c.HI = (uint) (cosProduct >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149406328u;
                    SoTN_main.rsin(c, m);
                    long sinProduct = (long) (int) c.S2 * (long) (int) c.V0;
                    c.LO = (uint) sinProduct;
                    c.HI = (uint) (sinProduct >> 32);
                    // Mode 6 leaves the flag at 20 unchanged, while other modes recompute it from
                    // the side result as in the previous state.
                    c.V1 = (uint) (short) mem.ReadU16(c.S1 + 86);
                    c.V0 = c.LO;
                    mem.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = 6;
                    if (c.V1 != c.V0)
                    {
                        c.RA = 2149406364u;
                        TE1_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        mem.WriteU16(c.S1 + 20, (ushort) c.V0);
                    }
                    // A nonzero byte at 148 ends this state with a dispatched call with A0 = 4.
                    c.V0 = mem.ReadU8(c.S1 + 148);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = 4;
                    c.RA = 2149406400u;
                    Dispatcher.Call(c, m, 2149336440u);
                    break;
                }

                case 0x801D56C8u:
                    // On sub-step 0 the words at 8 and 12 are set from the angle at 144 minus
                    // 2048, the sub-step advances to 1, and control falls into the animation
                    // below. Sub-step 1 goes straight to the animation, 2 counts down the halfword
                    // at 128, and any other value does nothing.
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int) c.V1 < 2 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int) c.V1 < 2 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            if (c.V1 != 0)
                            {
                                break;
                            }
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.V1 != c.V0)
                            {
                                break;
                            }
                            // Only the low 16 bits are tested, so a counter already at 0 wraps to
                            // 65535. Armed with 32 below, the counter reaches 0 on the 32nd
                            // update, which clears byte 148 and makes a dispatched call with A0 =
                            // 3.
                            c.V0 = mem.ReadU16(c.S1 + 128);
                            c.V0 = c.V0 - 1;
                            mem.WriteU16(c.S1 + 128, (ushort) c.V0);
                            c.V0 = c.V0 << 16;
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            mem.WriteU8(c.S1 + 148, (byte) 0);
                            c.A0 = 3;
                            c.RA = 2149406632u;
                            Dispatcher.Call(c, m, 2149336440u);
                            break;
                        }
                        c.A0 = (uint) (short) mem.ReadU16(c.S1 + 144);
                        c.A0 = (uint) ((int) c.A0 - 2048);
                        c.RA = 2149406480u;
                        SoTN_main.rcos(c, m);
                        c.A0 = (uint) (short) mem.ReadU16(c.S1 + 144);
                        // The cosine and sine results are shifted left by 5, which multiplies them
                        // by 32, before being stored as the words at 8 and 12.
                        c.V0 = c.V0 << 5;
                        mem.WriteU32(c.S1 + 8, c.V0);
                        c.A0 = (uint) ((int) c.A0 - 2048);
                        c.RA = 2149406500u;
                        SoTN_main.rsin(c, m);
                        c.V1 = mem.ReadU16(c.S1 + 46);
                        c.V0 = c.V0 << 5;
                        mem.WriteU32(c.S1 + 12, c.V0);
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort) c.V1);
                    }
                    c.RA = 2149406528u;
                    func_801C3A98(c, m);
                    // Bit 2 of byte 148 switches the animation data from 0x80190000 + 10668 to
                    // 0x80190000 + 10676.
                    c.V0 = mem.ReadU8(c.S1 + 148);
                    c.V0 = c.V0 & 2;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 10668;
                    if (c.V0 != 0)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 10676;
                    }
                    c.A1 = c.S1;
                    c.RA = 2149406572u;
                    TE1_AnimateEntity(c, m);
                    // While the animation call returns nonzero, the sub-step stays put. A zero
                    // return arms the counter at 128 with 32 and advances the sub-step, so leaving
                    // sub-step 1 enters the countdown.
                    if (c.V0 != 0)
                    {
                        c.V1 = 32;
                        break;
                    }
                    c.V1 = 32;
                    c.V0 = mem.ReadU16(c.S1 + 46);
                    mem.WriteU16(c.S1 + 128, (ushort) c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 46, (ushort) c.V0);
                    break;

                case 0x801D57B0u:
                    // On sub-step 0 a byte at a computed address is changed, halfword 60 is
                    // cleared, the sub-step advances to 1, and control falls into the code below.
                    // Sub-step 1 runs that code directly, 2 clears the mode at 86, and other
                    // values do nothing.
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int) c.V1 < 2 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int) c.V1 < 2 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            if (c.V1 != 0)
                            {
                                break;
                            }
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.V1 != c.V0)
                            {
                                break;
                            }
                            mem.WriteU16(c.S1 + 86, (ushort) 0);
                            break;
                        }
                        // The shifts compute 188 times the halfword at 48, plus 1316, and subtract
                        // that from the entity pointer, so an index of 1 addresses S1 - 1504.
                        // Adding 255 to the byte at 135 there lowers it by 1 modulo 256, so 0
                        // wraps to 255.
                        c.V1 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + 1316;
                        c.S0 = c.S1 - c.V0;
                        c.V0 = mem.ReadU8(c.S0 + 135);
                        c.V0 = c.V0 + 255;
                        mem.WriteU8(c.S0 + 135, (byte) c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 46);
                        mem.WriteU16(c.S1 + 60, (ushort) 0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort) c.V0);
                    }
                    c.RA = 2149406776u;
                    func_801C3A98(c, m);
                    // The word at 12 gains 8192 on every update, whichever branch follows.
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V1 = 2147745792u; // 0x80040000
                    c.V1 = mem.ReadU32(c.V1 - 14252);
                    c.V0 = c.V0 + 8192;
                    // When the low three bits of the global word at 0x80040000 - 14252 are zero,
                    // an entity is requested with A0 and A1 set as shown. A nonzero result is
                    // created from this entity with A0 = 2 and gets halfword 48 set to 1; a zero
                    // result skips the creation.
                    c.V1 = c.V1 & 7;
                    if (c.V1 != 0)
                    {
                        mem.WriteU32(c.S1 + 12, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S1 + 12, c.V0);
                        c.A0 = 2148007936u; // 0x80090000
                        c.A0 = c.A0 - 11512;
                        c.A1 = c.A0 + 6016;
                        c.RA = 2149406820u;
                        TE1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            c.A0 = 2;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149406844u;
                            TE1_CreateEntityFromEntity(c, m);
                            c.V0 = 1;
                            mem.WriteU16(c.S0 + 48, (ushort) c.V0);
                        }
                    }
                    // Once the signed halfword at 6 reaches 321 or more, the mode at 86 is cleared
                    // and the sub-step advances to 2, whose later updates only clear the mode
                    // again.
                    c.V0 = (uint) (short) mem.ReadU16(c.S1 + 6);
                    c.V0 = (int) c.V0 < 321 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 46);
                    mem.WriteU16(c.S1 + 86, (ushort) 0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 46, (ushort) c.V0);
                    break;

                // This handler has no work and goes straight to the epilogue.
                case 0x801D58B0u:
                    break;

                default:
                    // Unmatched table entries are run through the dispatcher, and the method then
                    // returns at once, without the register restores below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Restores the registers saved in the prologue and releases the 40-byte frame.
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
}
