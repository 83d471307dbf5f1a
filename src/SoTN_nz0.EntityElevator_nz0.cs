/*
 * Runs an elevator entity and a set of cutscene helpers against a CPU register context and memory.
 * Each method takes its arguments from registers such as A0, returns in V0, and saves callee
 * registers in a stack frame it carves below SP. The elevator moves its entity's vertical halfword
 * toward a table-driven target chosen by a global index, and each frame it repositions a chain of
 * linked 52-byte records. SetCutsceneScript_nz0 allocates such a chain, resets cutscene state
 * through CutsceneUnk1_nz0, and caches record pointers that CutsceneUnk4_nz0 later indexes. Each
 * public wrapper lets PreHook.Run decide whether its _Impl body runs.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_nz0 {
    /// <summary>
    /// Runs one frame of the elevator entity whose address arrives in A0 and is kept in S0. The
    /// halfword at entity+44 selects a step: 0 initialises, 1 waits for input, 2 and 3 move the
    /// halfword at +6 one unit per frame down or up toward a target, and any other value only
    /// repositions the records. The global word at 0x80180000+5028 is the selected index,
    /// entity+132 holds the index last acted on, and entity+124 holds the chain head.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityElevator_nz0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The frame is 32 bytes. S0, S1 and RA are saved at +16, +20 and +24 and restored at the
        // end, so callers see them unchanged.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A1 = 0x80180000;
        c.A1 = mem.ReadU32(c.A1 + 5028);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 1596;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x801B705C;
        // Passes the format address 0x801B063C in A0 and the current global index in A1.
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12076);
        // When either low bit of the word at 0x80070000+12076 is set, the contact test is skipped
        // and S1 stays 0. That disables the input handling and the per-step calls further down.
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.A0 = c.S0;
            c.A1 = 16;
            c.A2 = 5;
            c.A3 = 4;
            c.RA = 0x801B7088;
            // S1 receives the result of GetPlayerCollisionWith_nz0 called with the entity and the
            // arguments 16, 5 and 4. Any nonzero value counts as contact.
            GetPlayerCollisionWith_nz0(c, m);
            c.S1 = c.V0;
        }
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 0x0001;
        // idle marks a pass that should run the input and target-change logic below. destroyed
        // skips the record update, because entity+124 was never filled on that path.
        bool idle = false;
        bool destroyed = false;
        if (c.V1 == c.V0) {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            idle = true;
        } else {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 3064;
                    c.RA = 0x801B70E0;
                    // Step 0 first initialises the entity from the data at 0x80180BF8. It then
                    // sets fixed fields, clears +0x10 and writes 1 to +0x3C.
                    InitializeEntity_nz0(c, m);
                    c.V0 = 0x0044;
                    mem.WriteU16(c.S0 + 0x12, (ushort) c.V0);
                    c.V0 = 0x0010;
                    mem.WriteU8(c.S0 + 0x46, (byte) c.V0);
                    c.V0 = 0x0005;
                    mem.WriteU8(c.S0 + 0x47, (byte) c.V0);
                    c.V1 = 0x80180000;
                    c.V1 = mem.ReadU32(c.V1 + 5028);
                    c.V0 = 0x0001;
                    mem.WriteU16(c.S0 + 0x10, (ushort) 0);
                    mem.WriteU16(c.S0 + 0x3C, (ushort) c.V0);
                    // A global index of 0 is replaced by the entity's halfword at +48, and +6 is
                    // left untouched. Otherwise +6 is set to the signed table entry for the index
                    // minus the reference halfword at 0x80070000+12434. For example, index 2 reads
                    // the halfword at 0x80180000+5032+4.
                    if (c.V1 == 0) {
                        c.V0 = mem.ReadU16(c.S0 + 48);
                        c.At = 0x80180000;
                        mem.WriteU32(c.At + 5028, c.V0);
                    } else {
                        c.V0 = c.V1 << 1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.A0 = (uint) (short) mem.ReadU16(c.At + 5032);
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 12434);
                        c.V0 = c.A0 - c.V0;
                        mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                    }
                    c.A0 = 4;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 0x0020;
                    c.RA = 0x801B715C;
                    // Calls the routine whose address is stored at 0x80040000-14408, passing 4 and
                    // 0x20. Its low 16 bits, sign-extended, are either -1 or a record index.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint) ((int) c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // A result of -1 destroys the entity and ends this frame's work, since no
                    // records exist to position.
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        c.A0 = c.S0;
                        c.RA = 0x801B7178;
                        DestroyEntity_nz0(c, m);
                        destroyed = true;
                    } else {
                        // The shift-and-add computes index*52: 2i+i is 3i, times 4 is 12i, plus i
                        // is 13i, times 4 is 52i. Index 3 therefore lands 156 bytes past
                        // 0x80086FEC.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 28652;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S0 + 0x34);
                        c.V1 = 0x00800000;
                        mem.WriteU32(c.S0 + 100, c.A0);
                        mem.WriteU32(c.S0 + 124, c.A1);
                        // Bit 0x800000 is ORed into the flag word at entity+0x34. The index and
                        // the record address have already been saved at +100 and +124.
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 0x34, c.V0);
                        c.V0 = 0x0006;
                        mem.WriteU8(c.A1 + 7, (byte) c.V0);
                        c.V0 = 0x000F;
                        mem.WriteU16(c.A1 + 26, (ushort) c.V0);
                        c.V0 = 0x0009;
                        mem.WriteU16(c.A1 + 14, (ushort) c.V0);
                        c.V0 = 0x0008;
                        mem.WriteU8(c.A1 + 12, (byte) c.V0);
                        c.V0 = 0x0080;
                        mem.WriteU8(c.A1 + 13, (byte) c.V0);
                        c.V0 = 0x0020;
                        mem.WriteU8(c.A1 + 24, (byte) c.V0);
                        c.V0 = 0x0048;
                        mem.WriteU8(c.A1 + 25, (byte) c.V0);
                        c.V0 = 0x0072;
                        mem.WriteU16(c.A1 + 38, (ushort) c.V0);
                        c.V0 = 0x0002;
                        mem.WriteU16(c.A1 + 50, (ushort) c.V0);
                        // Offset 0 of each record holds the address of the next one, and 0 ends
                        // the chain. A single-record chain therefore skips the loop.
                        c.A1 = mem.ReadU32(c.A1);
                        if (c.A1 != 0) {
                            c.T2 = 6;
                            c.T1 = 15;
                            c.T0 = 9;
                            c.A3 = 128;
                            c.A2 = 8;
                            c.A0 = 64;
                            c.V1 = 95;
                            // Each following link gets its own fixed values. V0 still holds 2 from
                            // the head's +50 write, so every link also receives 2 at +50.
                            // Interrupts.Poll runs once per link.
                            do {
                                Interrupts.Poll(c, m);
                                mem.WriteU8(c.A1 + 7, (byte) c.T2);
                                mem.WriteU16(c.A1 + 26, (ushort) c.T1);
                                mem.WriteU16(c.A1 + 14, (ushort) c.T0);
                                mem.WriteU8(c.A1 + 12, (byte) 0);
                                mem.WriteU8(c.A1 + 13, (byte) c.A3);
                                mem.WriteU8(c.A1 + 24, (byte) c.A2);
                                mem.WriteU8(c.A1 + 25, (byte) c.A0);
                                mem.WriteU16(c.A1 + 38, (ushort) c.V1);
                                mem.WriteU16(c.A1 + 50, (ushort) c.V0);
                                c.A1 = mem.ReadU32(c.A1);
                            } while(c.A1 != 0);
                        }
                        c.V0 = 0x80180000;
                        c.V0 = mem.ReadU32(c.V0 + 5028);
                        // Recording the current index as already reached keeps the idle pass below
                        // from starting a move on this first frame.
                        mem.WriteU32(c.S0 + 132, c.V0);
                        idle = true;
                    }
                }
            } else {
                c.V0 = 0x0002;
                if (c.V1 == c.V0) {
                    c.V0 = 0x0003;
                    // Step 2 lowers the position by one and compares it, signed, with the target
                    // for the index stored in entity+132. Example with position 100 and target 98:
                    // 99 and then 98 are not below 98, so the move continues. At 97 the position
                    // snaps to 98 and the step returns to 1.
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU32(c.S0 + 132);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 << 1;
                    mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                    c.V0 = c.V0 << 16;
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.A0 = (uint) (short) mem.ReadU16(c.At + 5032);
                    c.V1 = 0x80070000;
                    c.V1 = (uint) (short) mem.ReadU16(c.V1 + 12434);
                    c.V0 = (uint) ((int) c.V0 >> 16);
                    c.A0 = c.A0 - c.V1;
                    c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        mem.WriteU16(c.S0 + 6, (ushort) c.A0);
                        mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                    } else {
                        c.A0 = 0;
                        // While still moving and in contact, calls the routine at 0x80040000-14300
                        // with 0 and 1. It then lowers the halfwords at 0x80070000+13278 and
                        // 0x80090000+29838 by one, in step with the entity.
                        if (c.S1 != 0) {
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14300);
                            c.A1 = 0x0001;
                            c.RA = 0x801B73B4;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = 0x80090000;
                            c.A0 = c.A0 + 29838;
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU16(c.V0 + 13278);
                            c.V1 = mem.ReadU16(c.A0);
                            c.V0 = c.V0 - 1;
                            c.V1 = c.V1 - 1;
                            c.At = 0x80070000;
                            mem.WriteU16(c.At + 13278, (ushort) c.V0);
                            mem.WriteU16(c.A0, (ushort) c.V1);
                        }
                    }
                } else {
                    c.V0 = 0x0003;
                    if (c.V1 == c.V0) {
                        // Step 3 mirrors step 2 upward. It raises the position and snaps to the
                        // target once the target falls below the new position.
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = mem.ReadU32(c.S0 + 132);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 << 1;
                        mem.WriteU16(c.S0 + 6, (ushort) c.V0);
                        c.V0 = c.V0 << 16;
                        c.At = 0x80180000;
                        c.At = c.At + c.V1;
                        c.A0 = (uint) (short) mem.ReadU16(c.At + 5032);
                        c.V1 = 0x80070000;
                        c.V1 = (uint) (short) mem.ReadU16(c.V1 + 12434);
                        c.V0 = (uint) ((int) c.V0 >> 16);
                        c.A0 = c.A0 - c.V1;
                        c.V0 = (uint) ((int) c.A0 < (int) c.V0 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            mem.WriteU16(c.S0 + 6, (ushort) c.A0);
                            mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                        } else {
                            c.A0 = 0;
                            if (c.S1 != 0) {
                                c.V0 = 0x80040000;
                                c.V0 = mem.ReadU32(c.V0 - 14300);
                                c.A1 = 0x0001;
                                c.RA = 0x801B7440;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = 0x80090000;
                                c.A0 = c.A0 + 29838;
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU16(c.V0 + 13278);
                                c.V1 = mem.ReadU16(c.A0);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 13278, (ushort) c.V0);
                                mem.WriteU16(c.A0, (ushort) c.V1);
                            }
                        }
                    }
                }
            }
        }
        if (idle) {
            // Input is read only while S1 is nonzero. Bit 4096 of the halfword at 0x80090000+29840
            // lowers the global index and bit 16384 raises it, and the two clamps keep the index
            // within 1..3. Index 1 minus 1 gives 0, which is not above 0 and is reset to 1. An
            // index of 0 gives 0xFFFFFFFF, which is negative as an int and also becomes 1.
            if (c.S1 != 0) {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 4096;
                if (c.V0 != 0) {
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32(c.V0 + 5028);
                    c.V0 = c.V0 - 1;
                    c.At = 0x80180000;
                    mem.WriteU32(c.At + 5028, c.V0);
                    if ((int) c.V0 > 0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;
                        c.At = 0x80180000;
                        mem.WriteU32(c.At + 5028, c.V0);
                    }
                }
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 16384;
                if (c.V0 != 0) {
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32(c.V0 + 5028);
                    c.V0 = c.V0 + 1;
                    c.At = 0x80180000;
                    mem.WriteU32(c.At + 5028, c.V0);
                    c.V0 = (uint) ((int) c.V0 < 4 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 3;
                    } else {
                        c.V0 = 3;
                        c.At = 0x80180000;
                        mem.WriteU32(c.At + 5028, c.V0);
                    }
                }
            }
            c.V1 = 0x80180000;
            c.V1 = mem.ReadU32(c.V1 + 5028);
            c.V0 = mem.ReadU32(c.S0 + 132);
            // A changed index starts a move. The step becomes 2 when the new target lies below the
            // current position, otherwise 3 (including when they are equal). PlaySfxPositional_nz0
            // is then called with 1766.
            if (c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                c.V0 = c.V1 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = (uint) (short) mem.ReadU16(c.At + 5032);
                c.V1 = 0x80070000;
                c.V1 = (uint) (short) mem.ReadU16(c.V1 + 12434);
                c.V0 = (uint) (short) mem.ReadU16(c.S0 + 6);
                c.A0 = c.A0 - c.V1;
                // The target and the position are both sign-extended halfwords, so the comparison
                // works for negative values.
                c.V0 = (uint) ((int) c.A0 < (int) c.V0 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 3;
                }
                mem.WriteU16(c.S0 + 44, (ushort) c.V0);
                c.A0 = 1766;
                c.RA = 0x801B7348;
                PlaySfxPositional_nz0(c, m);
            }
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32(c.V0 + 5028);
            // The index is recorded on every idle pass, so a move starts only once per change.
            mem.WriteU32(c.S0 + 132, c.V0);
        }
        // The head record is placed at entity+2 minus 16 and entity+6. Each later link goes to
        // entity+2 minus 3, with a vertical value that starts at +6 minus 56 and falls by 64 per
        // link. A position of 200 gives 200, 144, 80 and 16 for four records.
        if (!destroyed) {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.A1 = mem.ReadU32(c.S0 + 124);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.A1 + 8, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU16(c.A1 + 10, (ushort) c.V0);
            c.A1 = mem.ReadU32(c.A1);
            c.V0 = (uint) (short) mem.ReadU16(c.S0 + 6);
            c.V1 = (uint) (short) mem.ReadU16(c.S0 + 2);
            c.A0 = c.V0 - 56;
            c.V1 = c.V1 - 3;
            if (c.A1 != 0) {
                while(true) {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 8, (ushort) c.V1);
                    mem.WriteU16(c.A1 + 10, (ushort) c.A0);
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0) break;
                    c.A0 = c.A0 - 64;
                }
                c.A0 = c.A0 - 64;
            }
        }
        // Restores the saved registers and releases the 32-byte frame.
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Passes this function's script-function id and the context to PreHook.Run. A false result
    /// skips CutsceneUnk1_nz0_Impl entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_nz0(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_nz0.CutsceneUnk1_nz0, c, m)) return;
        CutsceneUnk1_nz0_Impl(c, m);
    }

    /// <summary>
    /// Resets cutscene state in the block below 0x801D0000: two halfwords to 2, two to 0, one byte
    /// to 0 and the next byte to 8. It also sets the halfword at -18802 to the one at -18800 plus
    /// 20, so 100 becomes 120; CutsceneUnk4_nz0 later copies it into a record. Uses no stack frame
    /// and calls nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_nz0_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x0002;
        c.At = 0x801D0000;
        mem.WriteU16(c.At - 18796, (ushort) c.V0);
        c.At = 0x801D0000;
        mem.WriteU16(c.At - 18798, (ushort) c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 - 18800);
        c.V1 = 0x0008;
        c.At = 0x801D0000;
        mem.WriteU16(c.At - 18794, (ushort) 0);
        c.At = 0x801D0000;
        mem.WriteU16(c.At - 18790, (ushort) 0);
        c.At = 0x801D0000;
        mem.WriteU8(c.At - 18786, (byte) 0);
        c.At = 0x801D0000;
        mem.WriteU8(c.At - 18785, (byte) c.V1);
        c.V0 = c.V0 + 20;
        c.At = 0x801D0000;
        mem.WriteU16(c.At - 18802, (ushort) c.V0);
    }

    /// <summary>
    /// Lets PreHook.Run veto the call before SetCutsceneScript_nz0_Impl runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_nz0(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_nz0.SetCutsceneScript_nz0, c, m)) return;
        SetCutsceneScript_nz0_Impl(c, m);
    }

    /// <summary>
    /// Starts a cutscene using the script address in A0, saved in S1. It allocates a record chain
    /// through the same routine the elevator uses, passing 6 and 7. It returns 1 in V0 on success
    /// and 0 on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_nz0_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        c.A0 = 0x0006;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 0x0007;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801B7548;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801D0000;
        c.S0 = c.S0 - 18752;
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int) c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        // On -1, the slot at 0x801D0000-18752 is written twice and ends at 0, so later readers see
        // index 0 rather than -1.
        if (c.V0 == c.V1) {
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0, 0);
            c.V0 = 0;
        } else {
            // Stores the index and the script address (at -18808), clears the halfword at -18748,
            // and sets the words at -18756 and -18760 to -1. All of this happens before
            // CutsceneUnk1_nz0 runs.
            mem.WriteU32(c.S0, c.V0);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18808, c.S1);
            c.At = 0x801D0000;
            mem.WriteU16(c.At - 18748, (ushort) 0x0000);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18756, c.V1);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18760, c.V1);
            c.RA = 0x801B7598;
            CutsceneUnk1_nz0(c, m);
            // Computes index*52 into the 0x80086FEC table again; index 1 gives 0x80087020.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801D0000;
            // The head and the next five links are saved as six consecutive pointers from -18784
            // to -18764, which CutsceneUnk4_nz0 indexes four bytes apart. These six links and the
            // two after them each get 8 at +50.
            mem.WriteU32(c.At - 18784, c.V0);
            c.V1 = mem.ReadU32(c.V0);
            c.A2 = 8;
            mem.WriteU16(c.V0 + 50, (ushort) c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18780, c.V1);
            c.V0 = mem.ReadU32(c.V1);
            mem.WriteU16(c.V1 + 50, (ushort) c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18776, c.V0);
            c.V1 = mem.ReadU32(c.V0);
            mem.WriteU16(c.V0 + 50, (ushort) c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18772, c.V1);
            c.A0 = mem.ReadU32(c.V1);
            mem.WriteU16(c.V1 + 50, (ushort) c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18768, c.A0);
            c.A1 = mem.ReadU32(c.A0);
            c.V0 = 0x0001;
            mem.WriteU16(c.A0 + 50, (ushort) c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At - 18764, c.A1);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x0004;
            mem.WriteU8(c.A1 + 7, (byte) c.A0);
            c.A0 = 0x0003;
            mem.WriteU16(c.A1 + 50, (ushort) c.A2);
            c.A1 = 0x00FF;
            // The seventh link receives fields repeated every 12 bytes: bytes 4, 16, 28 and 40
            // become 0xFF, and the two bytes after each of them become 0. It also gets 4 at +8 and
            // +32, 0xF8 at +20 and +44, and 0x1FD at +38.
            mem.WriteU8(c.V1 + 7, (byte) c.A0);
            c.A0 = 0x0004;
            mem.WriteU8(c.V1 + 40, (byte) c.A1);
            mem.WriteU8(c.V1 + 28, (byte) c.A1);
            mem.WriteU8(c.V1 + 16, (byte) c.A1);
            mem.WriteU8(c.V1 + 4, (byte) c.A1);
            mem.WriteU8(c.V1 + 41, (byte) 0);
            mem.WriteU8(c.V1 + 29, (byte) 0);
            mem.WriteU8(c.V1 + 17, (byte) 0);
            mem.WriteU8(c.V1 + 5, (byte) 0);
            mem.WriteU8(c.V1 + 42, (byte) 0);
            mem.WriteU8(c.V1 + 30, (byte) 0);
            mem.WriteU8(c.V1 + 18, (byte) 0);
            mem.WriteU8(c.V1 + 6, (byte) 0);
            mem.WriteU16(c.V1 + 32, (ushort) c.A0);
            mem.WriteU16(c.V1 + 8, (ushort) c.A0);
            c.A0 = 0x00F8;
            mem.WriteU16(c.V1 + 44, (ushort) c.A0);
            mem.WriteU16(c.V1 + 20, (ushort) c.A0);
            c.A0 = 0x01FD;
            mem.WriteU16(c.V1 + 38, (ushort) c.A0);
            mem.WriteU16(c.V1 + 50, (ushort) c.A2);
            c.V1 = mem.ReadU32(c.V1);
            // The eighth link takes 1 at +7, 3 at +8, 0x2F at +10, 0x4A at +13, 0xFF in bytes 4 to
            // 6 and 0x1FC at +38.
            c.A0 = 0x0001;
            mem.WriteU8(c.V1 + 7, (byte) c.A0);
            c.A0 = 0x0003;
            mem.WriteU16(c.V1 + 8, (ushort) c.A0);
            c.A0 = 0x002F;
            mem.WriteU16(c.V1 + 10, (ushort) c.A0);
            c.A0 = 0x004A;
            mem.WriteU8(c.V1 + 13, (byte) c.A0);
            c.A0 = 0x01FC;
            mem.WriteU8(c.V1 + 6, (byte) c.A1);
            mem.WriteU8(c.V1 + 5, (byte) c.A1);
            mem.WriteU8(c.V1 + 4, (byte) c.A1);
            mem.WriteU16(c.V1 + 38, (ushort) c.A0);
            mem.WriteU16(c.V1 + 50, (ushort) c.A2);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Runs CutsceneUnk3_nz0_Impl only when PreHook.Run returns true for this function's id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_nz0(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_nz0.CutsceneUnk3_nz0, c, m)) return;
        CutsceneUnk3_nz0_Impl(c, m);
    }

    /// <summary>
    /// Takes a value n in A0 and builds four halfwords at SP+16: 0, n*12+0x180, 64 and 12. It
    /// passes their address to SoTN_main.ClearImage with A1..A3 set to zero. For n = 2 the second
    /// halfword is 24+384 = 408.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_nz0_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        // Shifting left then arithmetically right keeps only the low 16 bits, sign-extended. An
        // input of 0xFFFF therefore acts as -1 and gives 372.
        c.A0 = c.A0 << 16;
        c.A0 = (uint) ((int) c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 0x180;
        mem.WriteU16(c.SP + 18, (ushort) c.V0);
        c.V0 = 64;
        mem.WriteU16(c.SP + 20, (ushort) c.V0);
        c.V0 = 12;
        c.A0 = c.SP + 16;
        c.A1 = 0x0000;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU16(c.SP + 16, (ushort) 0);
        mem.WriteU16(c.SP + 22, (ushort) c.V0);
        c.RA = 0x801B7730;
        SoTN_main.ClearImage(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Runs CutsceneUnk4_nz0_Impl only when PreHook.Run returns true for this function's id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_nz0(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_nz0.CutsceneUnk4_nz0, c, m)) return;
        CutsceneUnk4_nz0_Impl(c, m);
    }

    /// <summary>
    /// Reads the halfword n at 0x801D0000-18794, which CutsceneUnk1_nz0 zeroes, and passes it to
    /// the routine at 0x801B76E4. It then takes the n-th of the six pointers saved by
    /// SetCutsceneScript_nz0 (S0+10 is -18784, stride 4) and fills that record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_nz0_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x801D0000;
        c.S0 = c.S0 - 18794;
        mem.WriteU32(c.SP + 20, c.RA);
        c.A0 = (uint) (short) mem.ReadU16(c.S0);
        c.RA = 0x801B7760;
        Dispatcher.Call(c, m, 0x801B76E4);
        // n is read again after the call, so whatever value is stored there at this point selects
        // the record.
        c.V0 = (uint) (short) mem.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = mem.ReadU32(c.V0 + 10);
        c.V0 = 16;
        mem.WriteU16(c.V1 + 26, (ushort) c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 - 18788);
        mem.WriteU16(c.V1 + 14, (ushort) c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 - 18802);
        mem.WriteU8(c.V1 + 12, (byte) 0);
        // Offset +10 gets the halfword at -18802 set by CutsceneUnk1_nz0, +8 gets the one at
        // -18804 plus 4, and +14 got the one at -18788.
        mem.WriteU16(c.V1 + 10, (ushort) c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 - 18804);
        c.V0 = c.V0 + 4;
        mem.WriteU16(c.V1 + 8, (ushort) c.V0);
        c.A0 = (uint) (short) mem.ReadU16(c.S0);
        c.V0 = 0x00C0;
        mem.WriteU8(c.V1 + 24, (byte) c.V0);
        c.V0 = 12;
        mem.WriteU8(c.V1 + 25, (byte) c.V0);
        c.V0 = 0x01FF;
        mem.WriteU16(c.V1 + 38, (ushort) c.V0);
        mem.WriteU16(c.V1 + 50, (ushort) 0);
        // Offset +13 gets 12n minus 0x80 truncated to a byte, which equals 128+12n modulo 256. n =
        // 0 gives 128, and n = 1 gives 140.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 0x80;
        mem.WriteU8(c.V1 + 13, (byte) c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Runs PreHook.Run for this function's id and calls DrawCutsceneActorName_nz0_Impl only when
    /// it returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_nz0(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_nz0.DrawCutsceneActorName_nz0, c, m)) return;
        DrawCutsceneActorName_nz0_Impl(c, m);
    }
}
