/*
 * Runs three entity routines and a set of cutscene helpers on a register set held in CpuContext
 * and memory reached through PSMemory. Arguments arrive in A0–A3, results leave in V0, and S0–S2
 * are saved in a frame carved from SP so they keep values across calls. The entity routines read
 * an index from entity halfword 48. When halfword 44 is zero they run a one-time setup through
 * InitializeEntity_mar; otherwise they run table-driven per-frame logic. The cutscene helpers
 * share globals just below 2149187584: SetCutsceneScript_mar stores a chain of 52-byte records,
 * CutsceneUnk1_mar resets shared state, CutsceneUnk4_mar fills one stored record, and
 * DrawCutsceneActorName_mar fills records from a byte string.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mar {

    #region MAR_EntityBackgroundBlock

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MAR_EntityBackgroundBlock(CpuContext c, IMemory m) {
        // Every access goes through PSMemory; the cast throws InvalidCastException if m is any
        // other IMemory implementation.
        var mem = (PSMemory)m;
        // Opens a 32-byte frame holding S1, RA and S0, which are restored in the epilogue so S0
        // and S1 can hold values across the calls below.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // Halfword 48 selects a 20-byte record: V1 shifted by 2, plus V1, shifted by 2 is V1*20,
        // so index 3 lands 60 bytes past 2149056512+1204.
        c.V1 = mem.ReadU16(c.S1 + 48);
        c.A0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 1204; // addiu $v1, $v1, 1204
        // The record pointer is kept in S0 because S0 is preserved across InitializeEntity_mar and
        // Dispatcher.Call.
        c.S0 = c.V0 + c.V1;
        // A zero halfword 44 selects the setup pass: initialise from the block at 2149056512+996,
        // then copy record fields into the entity.
        if (c.A0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 996; // addiu $a0, $a0, 996
            c.RA = 2149100628;
            InitializeEntity_mar((c), m);
            c.V0 = mem.ReadU16(c.S0 + 0);
            mem.WriteU16(c.S1 + 84, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S0 + 2);
            mem.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S0 + 4);
            mem.WriteU16(c.S1 + 90, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU16(c.S1 + 22, (ushort)(c.V0 & 0xFFFF));
            // Only the bytes at record offsets 8 and 10 are copied; offsets 9 and 11 are not read.
            c.V0 = mem.ReadU8(c.S0 + 8);
            mem.WriteU8(c.S1 + 25, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S0 + 10);
            mem.WriteU8(c.S1 + 24, (byte)(c.V0 & 0xFF));
            // The word at record offset 12 replaces entity word 52 only when nonzero; a zero
            // leaves entity word 52 as it was.
            c.V0 = mem.ReadU32(c.S0 + 12);
            if (c.V0 != 0) {
                mem.WriteU32(c.S1 + 52, c.V0);
            }
        }
        // Runs on every call, setup or not: record word 16 goes in A0 and the entity in A1 for the
        // Dispatcher call to a fixed target.
        c.A0 = mem.ReadU32(c.S0 + 16);
        c.A1 = c.S1;
        c.RA = 2149100732;
        Dispatcher.Call(c, m, 2149123256u);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    
    #endregion

    #region MAR_EntityLockCamera

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MAR_EntityLockCamera(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Same frame layout, with S0 holding the entity and S1 its index.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the 16-bit index from halfword 48 through both branches and past the
        // GetSideToPlayer_mar call.
        c.S1 = mem.ReadU16(c.S0 + 48);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            // Byte 109 is cleared in the setup branch and again in the per-frame branch.
            mem.WriteU8(c.S0 + 109, (byte)(0));
            c.A0 = 2149056512;
            c.A0 = c.A0 + 984; // addiu $a0, $a0, 984
            c.RA = 2149101092;
            InitializeEntity_mar((c), m);
            c.V1 = c.S1 & 0xFFFF;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            // The byte table at 2149056512+1264 is indexed by the raw index. Its byte goes to
            // halfword 124 and also decides bytes 70 and 71. Nonzero puts 16 in byte 71 and the
            // byte from the table at +1256 in byte 70; zero swaps those two.
            c.V0 = mem.ReadU8(c.At + 1264);
            mem.WriteU16(c.S0 + 124, (ushort)(c.V0 & 0xFFFF));
            if (c.V0 != 0) {
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU8(c.At + 1256);
                c.V0 = 16;
                mem.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S0 + 70, (byte)(c.V1 & 0xFF));
            } else {
                c.V0 = 16;
                mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 1256);
                mem.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
            }
        } else {
            mem.WriteU8(c.S0 + 109, (byte)(0));
            c.V1 = c.S1 & 0xFFFF;
            // followPlayer decides whether the table update at the end runs. Indices 0–3 and 7 or
            // more keep it true. Indices 4 and 5 keep it only while the word at 2147942400+12480
            // is zero. Index 6 keeps it unless mask 16 is set in the halfword at 2148073472+29840.
            c.V0 = (int)c.V1 < 4 ? 1u : 0u;
            bool followPlayer = true;
            if (c.V0 != 0) {
                c.V0 = (int)c.V1 < 6 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 6;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 + 12480);
                    followPlayer = c.V0 == 0;
                } else {
                    c.V0 = 6;
                    // When index 6 has that bit set, the word at 2147942400+12480 is zeroed, 1280
                    // is stored at +12488, and halfword 44 is incremented, in place of the table
                    // update.
                    if (c.V1 == c.V0) {
                        c.V0 = 2148073472;
                        c.V0 = mem.ReadU16(c.V0 + 29840);
                        c.V0 = c.V0 & 16;
                        if (c.V0 != 0) {
                            c.V0 = 1280;
                            c.At = 2147942400;
                            mem.WriteU32(c.At + 12480, (uint)(0));
                            c.At = 2147942400;
                            mem.WriteU32(c.At + 12488, c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 44);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                            followPlayer = false;
                        } else {
                            c.V0 = 1280;
                        }
                    }
                }
            }
            if (followPlayer) {
                // Halfword 68 gates the update; when it is zero the four global words are left
                // untouched.
                c.V0 = mem.ReadU16(c.S0 + 68);
                if (c.V0 != 0) {
                    c.RA = 2149100948;
                    // GetSideToPlayer_mar leaves flags in V0. With halfword 124 nonzero, bit 1 is
                    // tested; otherwise bit 0 is tested. Either way the result becomes 0 or 4.
                    GetSideToPlayer_mar((c), m);
                    c.V1 = mem.ReadU16(c.S0 + 124);
                    if (c.V1 != 0) {
                        c.V0 = c.V0 & 0x2;
                        c.V1 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 & 0x1;
                        c.V1 = c.V0 << 2;
                    }
                    // The row is index*8 plus 0 or 4 halfwords into the table at 2149056512+1272,
                    // so each index owns two groups of four halfwords. Index 5 with the bit set
                    // gives 44 halfwords, which is 88 bytes, so reading starts at +1360.
                    c.V0 = c.S1 << 3;
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.V1 = 2149056512;
                    c.V1 = c.V1 + 1272; // addiu $v1, $v1, 1272
                    c.V0 = c.V0 + c.V1;
                    // The four halfwords are zero-extended into the consecutive words at
                    // 2147942400 plus 12480, 12484, 12488 and 12492.
                    c.V1 = mem.ReadU16(c.V0 + 0);
                    c.V0 = c.V0 + 2;
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12480, c.V1);
                    c.V1 = mem.ReadU16(c.V0 + 0);
                    c.V0 = c.V0 + 2;
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12484, c.V1);
                    c.V1 = mem.ReadU16(c.V0 + 0);
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12488, c.V1);
                    c.V0 = mem.ReadU16(c.V0 + 2);
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12492, c.V0);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    
    #endregion

    #region EntityBreakable_mar

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBreakable_mar(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The frame also saves S2, which keeps the type across the spawn calls while S0 is reused
        // for the new entity.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V1 = mem.ReadU16(c.S1 + 44);
        // The type is the top four bits of halfword 48, so it ranges 0–15 and indexes every
        // per-type table below.
        c.S0 = c.V0 >> 12;
        if (c.V1 != 0) {
            c.S2 = c.S0 & 0xFFFF;
            c.V0 = c.S2 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // The word table at 2149056512+1412 (four bytes per type) supplies A0 for the same
            // fixed Dispatcher target used by MAR_EntityBackgroundBlock.
            c.A0 = mem.ReadU32(c.At + 1412);
            c.A1 = c.S1;
            c.RA = 2149101272;
            Dispatcher.Call(c, m, 2149123256u);
            // A nonzero halfword 68 starts the break sequence; when it is zero the call ends after
            // the dispatch.
            c.V0 = mem.ReadU16(c.S1 + 68);
            if (c.V0 != 0) {
                // Calls through the function pointer stored at 2147745792-14372 with A0 = 1662.
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1662;
                c.RA = 2149101308;
                Dispatcher.Call(c, m, c.V0);
                // AllocEntity_mar gets a start address in A0 and that address plus 6016 in A1. It
                // returns the new entity in V0, or zero.
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149101324;
                AllocEntity_mar((c), m);
                c.S0 = c.V0;
                // A0 = 2 is loaded before the test and becomes the first argument of
                // CreateEntityFromCurrentEntity_mar when allocation succeeded.
                c.A0 = 2;
                if (c.S0 != 0) {
                    c.A1 = c.S0;
                    c.RA = 2149101344;
                    CreateEntityFromCurrentEntity_mar((c), m);
                    c.At = 2149056512;
                    c.At = c.At + c.S2;
                    // The new entity's halfword 48 comes from the byte table at 2149056512+1452,
                    // indexed by type.
                    c.V0 = mem.ReadU8(c.At + 1452);
                    mem.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                }
                // ReplaceBreakableWithItemDrop_mar runs on the breakable itself whether or not the
                // allocation succeeded.
                c.A0 = c.S1;
                c.RA = 2149101372;
                ReplaceBreakableWithItemDrop_mar((c), m);
            }
        } else {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 912; // addiu $a0, $a0, 912
            c.RA = 2149101396;
            InitializeEntity_mar((c), m);
            c.V0 = 2148073472;
            // Halfword 36 becomes the halfword at 2148073472+29704 minus 20.
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.S0 & 0xFFFF;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // Three per-type tables feed the setup. Bytes at +1476 go to byte 24 and bytes at
            // +1444 go to byte 71. Halfwords at +1460 (index doubled) go to halfword 84, so type 3
            // reads offsets 1479, 1447 and 1466.
            c.V1 = mem.ReadU8(c.At + 1476);
            mem.WriteU8(c.S1 + 24, (byte)(c.V1 & 0xFF));
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 1444);
            c.V0 = c.V0 << 1;
            mem.WriteU8(c.S1 + 71, (byte)(c.V1 & 0xFF));
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 1460);
            mem.WriteU16(c.S1 + 84, (ushort)(c.V0 & 0xFFFF));
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    
    #endregion

    #region CutsceneUnk1_mar

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_mar(CpuContext c, IMemory m) {
        // PreHook.Run receives the script function entry and the registers; a false result returns
        // without running the _Impl body.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.CutsceneUnk1_mar, c, m)) {
            return;
        }
        CutsceneUnk1_mar_Impl(c, m);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_mar_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // A leaf with no frame, with G = 2149187584. It writes 2 to halfwords G-20864 and G-20866
        // and zeroes G-20862, the index CutsceneUnk4_mar reads, and G-20858. It also sets byte
        // G-20854 to 0 and byte G-20853 to 8.
        c.V0 = 2;
        c.At = 2149187584;
        mem.WriteU16(c.At - 20864, (ushort)(c.V0 & 0xFFFF));
        c.At = 2149187584;
        mem.WriteU16(c.At - 20866, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149187584;
        c.V0 = mem.ReadU16(c.V0 - 20868);
        c.V1 = 8;
        c.At = 2149187584;
        mem.WriteU16(c.At - 20862, (ushort)(0x0));
        c.At = 2149187584;
        mem.WriteU16(c.At - 20858, (ushort)(0x0));
        c.At = 2149187584;
        mem.WriteU8(c.At - 20854, (byte)(0x0));
        c.At = 2149187584;
        mem.WriteU8(c.At - 20853, (byte)(c.V1 & 0xFF));
        // G-20870 becomes the halfword at G-20868 plus 20; CutsceneUnk4_mar later copies G-20870
        // into record halfword 10.
        c.V0 = c.V0 + 20;
        c.At = 2149187584;
        mem.WriteU16(c.At - 20870, (ushort)(c.V0 & 0xFFFF));
    }
    
    #endregion

    #region SetCutsceneScript_mar

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_mar(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.SetCutsceneScript_mar, c, m)) {
            return;
        }
        SetCutsceneScript_mar_Impl(c, m);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_mar_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // S1 keeps the A0 argument across the calls; it is stored at G-20876 (G = 2149187584) only
        // on success.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        // Calls the function pointer at 2147745792-14408 with A0 = 6 and A1 = 7.
        // DrawCutsceneActorName_mar calls the same pointer with a counted A1. A result of -1 is
        // treated as failure.
        c.A0 = 6;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 7;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149101632;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149187584;
        c.S0 = c.S0 - 20820;
        // The result is sign-extended from 16 bits and stored at G-20820 before the test, so a
        // returned 0xFFFF compares equal to -1.
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        c.V1 = 0xFFFFFFFF;
        mem.WriteU32(c.S0 + 0, (uint)(c.V0));
        if (c.V0 != c.V1) {
            c.At = 2149187584;
            mem.WriteU32(c.At - 20876, c.S1);
            c.At = 2149187584;
            mem.WriteU16(c.At - 20816, (ushort)(0x0));
            c.At = 2149187584;
            // G-20824 and G-20828 are set to -1 and G-20816 to 0 before CutsceneUnk1_mar resets
            // the rest of the shared state.
            mem.WriteU32(c.At - 20824, c.V1);
            c.At = 2149187584;
            mem.WriteU32(c.At - 20828, c.V1);
            c.RA = 2149101712;
            CutsceneUnk1_mar((c), m);
            // Index*52, built as 3x, 12x, 13x and then 52x by shifts and adds, plus
            // 2148007936+28652 gives the first record; index 2 starts 104 bytes in.
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652; // addiu $v1, $v1, 28652
            c.V0 = c.V0 + c.V1;
            c.At = 2149187584;
            // The first word of each record links to the next one. The first six records of the
            // chain are stored at consecutive words from G-20852, and all eight records reached
            // get halfword 50 = 8.
            mem.WriteU32(c.At - 20852, c.V0);
            c.V1 = mem.ReadU32(c.V0 + 0);
            c.A2 = 8;
            mem.WriteU16(c.V0 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 2149187584;
            mem.WriteU32(c.At - 20848, c.V1);
            c.V0 = mem.ReadU32(c.V1 + 0);
            mem.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 2149187584;
            mem.WriteU32(c.At - 20844, c.V0);
            c.V1 = mem.ReadU32(c.V0 + 0);
            mem.WriteU16(c.V0 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 2149187584;
            mem.WriteU32(c.At - 20840, c.V1);
            c.A0 = mem.ReadU32(c.V1 + 0);
            mem.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 2149187584;
            mem.WriteU32(c.At - 20836, c.A0);
            c.A1 = mem.ReadU32(c.A0 + 0);
            // V0 = 1 is left as the success result; the failure path returns 0.
            c.V0 = 1;
            mem.WriteU16(c.A0 + 50, (ushort)(c.A2 & 0xFFFF));
            c.At = 2149187584;
            mem.WriteU32(c.At - 20832, c.A1);
            c.V1 = mem.ReadU32(c.A1 + 0);
            c.A0 = 4;
            // The sixth record gets byte 7 = 4. The seventh gets byte 7 = 3, byte triples at
            // offsets 4, 16, 28 and 40 set to 255, 0, 0, halfwords 8 and 32 = 4, halfwords 20 and
            // 44 = 248, and halfword 38 = 509.
            mem.WriteU8(c.A1 + 7, (byte)(c.A0 & 0xFF));
            c.A0 = 3;
            mem.WriteU16(c.A1 + 50, (ushort)(c.A2 & 0xFFFF));
            c.A1 = 255;
            mem.WriteU8(c.V1 + 7, (byte)(c.A0 & 0xFF));
            c.A0 = 4;
            mem.WriteU8(c.V1 + 40, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.V1 + 28, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.V1 + 16, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.V1 + 4, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.V1 + 41, (byte)(0x0));
            mem.WriteU8(c.V1 + 29, (byte)(0x0));
            mem.WriteU8(c.V1 + 17, (byte)(0x0));
            mem.WriteU8(c.V1 + 5, (byte)(0x0));
            mem.WriteU8(c.V1 + 42, (byte)(0x0));
            mem.WriteU8(c.V1 + 30, (byte)(0x0));
            mem.WriteU8(c.V1 + 18, (byte)(0x0));
            mem.WriteU8(c.V1 + 6, (byte)(0x0));
            mem.WriteU16(c.V1 + 32, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.V1 + 8, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 248;
            mem.WriteU16(c.V1 + 44, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.V1 + 20, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 509;
            mem.WriteU16(c.V1 + 38, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
            // The eighth record gets byte 7 = 1, halfwords 8 = 3, 10 = 47 and 38 = 508, byte 13 =
            // 74, and bytes 4–6 = 255, since A1 still holds 255.
            c.V1 = mem.ReadU32(c.V1 + 0);
            c.A0 = 1;
            mem.WriteU8(c.V1 + 7, (byte)(c.A0 & 0xFF));
            c.A0 = 3;
            mem.WriteU16(c.V1 + 8, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 47;
            mem.WriteU16(c.V1 + 10, (ushort)(c.A0 & 0xFFFF));
            c.A0 = 74;
            mem.WriteU8(c.V1 + 13, (byte)(c.A0 & 0xFF));
            c.A0 = 508;
            mem.WriteU8(c.V1 + 6, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.V1 + 5, (byte)(c.A1 & 0xFF));
            mem.WriteU8(c.V1 + 4, (byte)(c.A1 & 0xFF));
            mem.WriteU16(c.V1 + 38, (ushort)(c.A0 & 0xFFFF));
            mem.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
        } else {
            // On failure G-20820 goes from -1 to 0 and V0 returns 0; no other shared state is
            // touched.
            mem.WriteU32(c.S0 + 0, (uint)(0));
            c.V0 = 0;
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    
    #endregion

    #region CutsceneUnk3_mar

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_mar(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.CutsceneUnk3_mar, c, m)) {
            return;
        }
        CutsceneUnk3_mar_Impl(c, m);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_mar_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Only RA is saved. A0 is sign-extended from 16 bits and turned into 12*n + 384.
        c.SP = c.SP - 32;
        c.A0 = (uint)((int)(c.A0 << 16) >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384;
        // The four halfwords at SP+16 form the record whose address is passed in A0: 0, 12*n+384,
        // 64 and 12, so n = 2 gives 408. A1–A3 are zero. The record lives in this frame, so it is
        // valid only during the call.
        mem.WriteU16(c.SP + 18, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 64;
        mem.WriteU16(c.SP + 20, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 12;
        c.A0 = c.SP + 16;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU16(c.SP + 16, (ushort)(0x0));
        mem.WriteU16(c.SP + 22, (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149102120;
        SoTN_main.ClearImage((c), m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }
    
    #endregion

    #region CutsceneUnk4_mar

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_mar(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.CutsceneUnk4_mar, c, m)) {
            return;
        }
        CutsceneUnk4_mar_Impl(c, m);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_mar_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        // S0 points at the halfword index at G-20862 (G = 2149187584), which CutsceneUnk1_mar
        // zeroes; the same index is passed to CutsceneUnk3_mar and read again afterwards.
        c.S0 = 2149187584;
        c.S0 = c.S0 - 20862;
        mem.WriteU32(c.SP + 20, c.RA);
        c.A0 = (uint)((short)mem.ReadU16(c.S0 + 0));
        c.RA = 2149102168;
        CutsceneUnk3_mar((c), m);
        // G-20862 + 10 + index*4 equals G-20852 + index*4, so indices 0–5 pick one of the six
        // record pointers stored by SetCutsceneScript_mar.
        c.V0 = (uint)((short)mem.ReadU16(c.S0 + 0));
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = mem.ReadU32(c.V0 + 10);
        c.V0 = 16;
        mem.WriteU16(c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
        // Fills the chosen record. Halfword 26 = 16, 14 comes from G-20856, 10 from G-20870, and 8
        // from G-20872 plus 4. Byte 12 = 0, bytes 24 = 192 and 25 = 12, halfword 38 = 511, and 50
        // = 0.
        c.V0 = 2149187584;
        c.V0 = mem.ReadU16(c.V0 - 20856);
        mem.WriteU16(c.V1 + 14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149187584;
        c.V0 = mem.ReadU16(c.V0 - 20870);
        mem.WriteU8(c.V1 + 12, (byte)(0x0));
        mem.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149187584;
        c.V0 = mem.ReadU16(c.V0 - 20872);
        c.V0 = c.V0 + 4;
        mem.WriteU16(c.V1 + 8, (ushort)(c.V0 & 0xFFFF));
        c.A0 = (uint)((short)mem.ReadU16(c.S0 + 0));
        c.V0 = 192;
        mem.WriteU8(c.V1 + 24, (byte)(c.V0 & 0xFF));
        c.V0 = 12;
        mem.WriteU8(c.V1 + 25, (byte)(c.V0 & 0xFF));
        c.V0 = 511;
        mem.WriteU16(c.V1 + 38, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16(c.V1 + 50, (ushort)(0x0));
        // Byte 13 is 12*index - 128 truncated to a byte: index 0 gives 128 and index 1 gives 140,
        // the same 12-per-index step CutsceneUnk3_mar uses.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128;
        mem.WriteU8(c.V1 + 13, (byte)(c.V0 & 0xFF));
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    
    #endregion

    #region DrawCutsceneActorName_mar

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_mar(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.DrawCutsceneActorName_mar, c, m)) {
            return;
        }
        DrawCutsceneActorName_mar_Impl(c, m);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_mar_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // A0 is an index into a string table and A1 the entity; S0 and S1 keep them across the
        // calls.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        // The word table at 2149056512+1664, four bytes per index, gives the start of a byte
        // string in A2.
        c.A2 = mem.ReadU32(c.At + 1664);
        c.V0 = 255;
        // The first pass counts into A1. A nonzero byte counts once and zero bytes are skipped.
        // 255 followed by a nonzero byte consumes both and counts once, and 255 followed by 0 ends
        // the pass; that pair is the only exit. Example: 12 00 34 FF 00 counts 2.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A2 + 0);
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1;
            } else {
                c.A2 = c.A2 + 1;
                c.V1 = mem.ReadU8(c.A2 + 0);
                if (c.V1 == 0) {
                    c.A2 = c.A2 + 1;
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != 0) {
                c.A1 = c.A1 + 1;
            }
        }
        // The count goes in A1 to the pointer SetCutsceneScript_mar also calls with A0 = 6. A -1
        // result passes the entity to DestroyEntity_mar and no record is filled.
        c.A0 = 6;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 & 0xFFFF;
        c.RA = 2149102444;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149102472;
            DestroyEntity_mar((c), m);
        } else {
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652; // addiu $v1, $v1, 28652
            c.A0 = c.V0 + c.V1;
            // The returned index is saved at G-20824 (G = 2149187584), and the first record is
            // found with the same 52-byte stride as in SetCutsceneScript_mar.
            c.V1 = 2149187584;
            c.V1 = c.V1 - 20824;
            c.V0 = c.S0 & 0xFFFF;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.V1 + 0, (uint)(c.A1));
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // The string pointer is reloaded because the counting pass moved A2 past the end mark.
            c.A2 = mem.ReadU32(c.At + 1664);
            c.A3 = 56;
            if (c.A0 != 0) {
                c.T4 = 6;
                c.T3 = 30;
                c.T2 = 406;
                c.T1 = 511;
                c.A1 = 8;
                // T0 = G-20824 - 44 = G-20868; that halfword plus 6 goes into halfword 10 of each
                // filled record.
                c.T0 = c.V1 - 44;
                // Each zero byte adds 4 to A3 without using a record. Each other byte fills the
                // current record and moves to the next through its first word. The loop ends only
                // when that link is zero.
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A2 + 0);
                    if (c.V1 == 0) {
                        c.A2 = c.A2 + 1;
                        c.A3 = c.A3 + 4;
                        continue;
                    }
                    c.A2 = c.A2 + 1;
                    // The low nibble times 8 goes to byte 12 and the high nibble halved goes to
                    // byte 13, so byte 0x23 gives 24 and 16.
                    c.V0 = c.V1 & 0xF;
                    c.V0 = c.V0 << 3;
                    mem.WriteU8(c.A0 + 12, (byte)(c.V0 & 0xFF));
                    c.V0 = c.V1 & 0xF0;
                    c.V0 = c.V0 >> 1;
                    // Fixed fields for every filled record: byte 7 = 6, halfwords 26 = 30, 14 =
                    // 406, 38 = 511 and 50 = 8, and bytes 24 and 25 = 8.
                    mem.WriteU8(c.A0 + 7, (byte)(c.T4 & 0xFF));
                    mem.WriteU16(c.A0 + 26, (ushort)(c.T3 & 0xFFFF));
                    mem.WriteU16(c.A0 + 14, (ushort)(c.T2 & 0xFFFF));
                    mem.WriteU8(c.A0 + 13, (byte)(c.V0 & 0xFF));
                    mem.WriteU8(c.A0 + 25, (byte)(c.A1 & 0xFF));
                    mem.WriteU8(c.A0 + 24, (byte)(c.A1 & 0xFF));
                    mem.WriteU16(c.A0 + 38, (ushort)(c.T1 & 0xFFFF));
                    mem.WriteU16(c.A0 + 50, (ushort)(c.A1 & 0xFFFF));
                    mem.WriteU16(c.A0 + 8, (ushort)(c.A3 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.T0 + 0);
                    // Halfword 8 takes A3 before the step, starting at 56; each filled record then
                    // advances A3 by 8.
                    c.A3 = c.A3 + 8;
                    c.V0 = c.V0 + 6;
                    mem.WriteU16(c.A0 + 10, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = mem.ReadU32(c.A0 + 0);
                } while (c.A0 != 0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    
    #endregion
}
