/*
 * Weapon behaviour routines that run against a shared CpuContext and guest memory. Arguments
 * arrive in A0 and A1, and results leave in V0 or in memory written through PSMemory. Any method
 * that calls out saves RA and the S registers it uses on a guest stack frame, and reloads them
 * before returning. Two per-frame handlers do most of the work. EntityWeaponAttack checks a timing
 * window, sets up twelve linked primitives on its first call and then repositions them from lookup
 * tables. func_ptr_80170004 sets up one primitive and turns its four corners around the entity
 * with rcos and rsin for nine steps. Several methods read the word at 2149056512 - 20388 as a slot
 * selector, and each loop calls Interrupts.Poll once per pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Static holder whose methods all take the same context and memory pair and return nothing in C#.
/// Callers read any result from c.V0 or from the guest memory the method wrote.
/// </summary>
public static class SoTN_w0_056 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        // EntityWeaponAttack and func_ptr_80170004 both set this bit after a successful allocation
        // (142737408 = 134217728 + 8388608 + 131072). Blocks they set up with a primitive index at
        // +100 therefore take this call.
        c.V0 = memory.ReadU32(c.S0 + 52);
        c.V1 = (uint)(8388608);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = (uint)(2147745792);
            c.V0 = memory.ReadU32(c.V0 - 14412);
            c.A0 = memory.ReadU32(c.S0 + 100);
            // RA is loaded with a guest return address before each Dispatcher.Call, so the callee
            // sees a normal return target.
            c.RA = (uint)(2149036184);
            Dispatcher.Call(c, m, c.V0);
        }
        // A0 walks the block four bytes at a time while V1 counts stores. The count starts at
        // zero, so 47 stores cover offsets 0 through 184.
        c.A0 = c.S0;
        c.A1 = (uint)(47);
        c.V1 = (uint)(0);
    L_80168C68:
        Interrupts.Poll(c, m);
        memory.WriteU32(c.A0, (uint)(0));
        c.V1 = c.V1 + 1;
        // The signed compare ends the loop after the 47th store: V1 = 47 gives V0 = 0 and falls
        // through.
        c.V0 = (uint)(((int)c.V1 < 47) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.A0 + 4;
            goto L_80168C68;
        }
        // Leaves A0 one word past the block (start + 188), matching the advance the loop would
        // have made.
        c.A0 = c.A0 + 4;
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = (uint)(2149056512);
        c.V1 = memory.ReadU32(c.V1 - 20388);
        // A0 is scaled by 4 to index a table of 32-bit source pointers at 2149056512 - 20392; A0 =
        // 3 reads the word 12 bytes in.
        c.A0 = c.A0 << 2;
        memory.WriteU32(c.SP + 24, c.RA);
        c.At = (uint)(2149056512);
        c.At = c.At + c.A0;
        c.A1 = memory.ReadU32(c.At - 20392);
        // V0 = selector * 3 * 256 = selector * 768 bytes, the size of one 384-halfword block.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = (uint)(2147942400);
        c.V1 = c.V1 - 4660;
        if (c.A1 == 0) {
            c.V1 = c.V0 + c.V1;
            goto L_80168414;
        }
        c.V1 = c.V0 + c.V1;
        c.A0 = (uint)(0);
    // Each pass moves one halfword. A0 counts the copies and stops after 384, by which point V1
    // has advanced 768 bytes past its start.
    L_80168400:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.A1);
        c.A1 = c.A1 + 2;
        c.A0 = c.A0 + 1;
        memory.WriteU16(c.V1, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.A0 < 384) ? 1 : 0);
        if (c.V0 != 0) {
            c.V1 = c.V1 + 2;
            goto L_80168400;
        }
        c.V1 = c.V1 + 2;
        // Builds four halfwords on the stack at SP+16 with the values 0, 241, 256 and 3, in that
        // order. 256 * 3 = 768 halfwords, exactly the two 384-halfword halves, so A1 is set to the
        // buffer start rather than to the half just written.
        c.V0 = (uint)(256);
        memory.WriteU16(c.SP + 20, (ushort)(c.V0));
        c.V0 = (uint)(3);
        memory.WriteU16(c.SP + 22, (ushort)(c.V0));
        c.V0 = (uint)(241);
        c.A0 = c.SP + 16;
        c.A1 = (uint)(2147942400);
        c.A1 = c.A1 - 4660;
        memory.WriteU16(c.SP + 16, (ushort)(0));
        memory.WriteU16(c.SP + 18, (ushort)(c.V0));
        c.RA = (uint)(2149036372);
        SoTN_main.LoadImage(c, m);
    // Reached directly when the source pointer is zero. Only RA needs restoring, because the
    // method saves nothing else.
    L_80168414:
        c.RA = memory.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V1 = (uint)(2147745792);
        c.V1 = memory.ReadU32(c.V1 - 14456);
        c.V0 = (uint)(2149056512);
        c.V0 = memory.ReadU32(c.V0 - 20388);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 64;
            goto L_8016B864;
        }
        c.V1 = c.V1 + 64;
        c.V1 = c.V1 + 8;
    L_8016B864:
        memory.WriteU32(c.V1, c.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V1 = (uint)(2147745792);
        c.V1 = memory.ReadU32(c.V1 - 14456);
        c.V0 = (uint)(2149056512);
        c.V0 = memory.ReadU32(c.V0 - 20388);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 68;
            goto L_8016B880;
        }
        c.V1 = c.V1 + 68;
        c.V1 = c.V1 + 8;
    L_8016B880:
        memory.WriteU32(c.V1, c.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU32(c.V0 - 15432);
        memory.WriteU8(c.V0 + 172, (byte)(c.A0));
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU32(c.V0 - 15432);
        memory.WriteU16(c.V0 + 82, (ushort)(0));
        memory.WriteU16(c.V0 + 80, (ushort)(0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V1 = (uint)(2147942400);
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = memory.ReadU32(c.V1 + 8);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                memory.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The intermediate value is written and then overwritten with zero, so the final state
            // is the clamp.
            memory.WriteU32(c.V1 + 8, c.V0);
            memory.WriteU32(c.V1 + 8, (uint)(0));
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            memory.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        memory.WriteU32(c.V1 + 8, c.V0);
        memory.WriteU32(c.V1 + 8, (uint)(0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V1 = (uint)(2147942400);
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = memory.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                memory.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            memory.WriteU32(c.V1 + 12, c.V0);
            memory.WriteU32(c.V1 + 12, (uint)(0));
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            memory.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        memory.WriteU32(c.V1 + 12, c.V0);
        memory.WriteU32(c.V1 + 12, (uint)(0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.A1 = (uint)(2147942400);
        c.A1 = memory.ReadU32(c.A1 - 15432);
        c.V1 = memory.ReadU16(c.A1 + 20);
        c.V0 = (uint)(1);
        if (c.V1 == c.V0) {
            c.A0 = (uint)(0 - c.A0);
        }
        memory.WriteU32(c.A1 + 8, c.A0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // The argument is moved into S0 first because A0 is reused for the call's parameter.
        if (c.S0 != 0) {
            memory.WriteU32(c.SP + 20, c.RA);
            goto L_8016D6D4;
        }
        memory.WriteU32(c.SP + 20, c.RA);
        c.A0 = (uint)(2147942400);
        c.A0 = c.A0 + 16280;
        c.RA = (uint)(2149036728);
        Dispatcher.Call(c, m, 2149036128);
    L_8016D6D4:
        c.V0 = (uint)(1);
        // A0 = 0 also lands here; since S0 is 0 rather than 1, it leaves without the second call.
        if (c.S0 != c.V0) {
            goto L_8016D708;
        }
        c.S0 = (uint)(2147942400);
        c.S0 = c.S0 + 12136;
        c.V0 = memory.ReadU16(c.S0);
        if (c.V0 == 0) {
            goto L_8016D708;
        }
        c.A0 = (uint)(2147942400);
        c.A0 = c.A0 + 16280;
        c.RA = (uint)(2149036780);
        Dispatcher.Call(c, m, 2149036128);
        memory.WriteU16(c.S0, (ushort)(0));
    L_8016D708:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = c.SP - 88;
        memory.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = (uint)(2149056512);
        c.A0 = memory.ReadU32(c.A0 - 20388);
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14384);
        memory.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        memory.WriteU32(c.SP + 80, c.RA);
        // Sign-extending +174 keeps negative values negative for the callee.
        c.A2 = (uint)(short)memory.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = (uint)(2149036856);
        Dispatcher.Call(c, m, c.V0);
        // A1 is tested as signed: -1 goes straight to the +60 check, while 0 and 1 pass the
        // below-2 test.
        if ((int)c.S1 < 0) {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
            goto L_8016DAA0;
        }
        c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)(2);
            goto L_8016DA80;
        }
        c.V0 = (uint)(2);
        if (c.S1 != c.V0) {
            goto L_8016DAA0;
        }
        goto L_8016DA94;
    // Copies for A1 of 0 or 1: stack +24 to +64, +28 to +66, +56 to +60, byte +42 to byte +73, +54
    // to +88, +58 to +106, and +64 to +50. The stack offsets are SP-relative, so each record
    // offset is the stack offset minus 16.
    L_8016DA80:
        c.V0 = memory.ReadU16(c.SP + 24);
        memory.WriteU16(c.S0 + 64, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.SP + 28);
        memory.WriteU16(c.S0 + 66, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.SP + 56);
        memory.WriteU16(c.S0 + 60, (ushort)(c.V0));
        c.V0 = memory.ReadU8(c.SP + 42);
        memory.WriteU8(c.S0 + 73, (byte)(c.V0));
        c.V0 = memory.ReadU16(c.SP + 54);
        memory.WriteU16(c.S0 + 88, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.SP + 58);
        memory.WriteU16(c.S0 + 106, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.SP + 64);
        memory.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14332);
        c.A0 = c.S0;
        c.RA = (uint)(2149036992);
        Dispatcher.Call(c, m, c.V0);
        goto L_8016DAA0;
    L_8016DA94:
        c.V0 = memory.ReadU16(c.SP + 24);
        memory.WriteU16(c.S0 + 64, (ushort)(c.V0));
    L_8016DAA0:
        c.V1 = memory.ReadU16(c.S0 + 60);
        c.V0 = (uint)(4);
        if (c.V1 != c.V0) {
            c.V0 = (uint)(255);
            goto L_8016DAC4;
        }
        c.V0 = (uint)(255);
        memory.WriteU16(c.S0 + 64, (ushort)(c.V0));
    L_8016DAC4:
        c.RA = memory.ReadU32(c.SP + 80);
        c.S1 = memory.ReadU32(c.SP + 76);
        c.S0 = memory.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU32(c.V0 + 13272);
        c.SP = c.SP - 48;
        // S2 keeps the entity address for the whole body; S0 to S6 and RA are saved because all of
        // them are reused.
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 44, c.RA);
        memory.WriteU32(c.SP + 40, c.S6);
        memory.WriteU32(c.SP + 36, c.S5);
        memory.WriteU32(c.SP + 32, c.S4);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        memory.WriteU32(c.S2, c.V0);
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU32(c.V0 + 13276);
        memory.WriteU32(c.S2 + 4, c.V0);
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 13292);
        memory.WriteU16(c.S2 + 20, (ushort)(c.V0));
        // The record index is the low seven bits of byte +49, replaced by 2 when the signed
        // halfword at 2147942400 + 12054 is nonzero. S3 = 2149056512 - 20636 + index * 16, so
        // index 5 gives an offset of 80.
        c.V0 = memory.ReadU8(c.S2 + 49);
        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 12054);
        if (c.V1 == 0) {
            c.V0 = c.V0 & 127;
            goto L_8016E300;
        }
        c.V0 = c.V0 & 127;
        c.V0 = (uint)(2);
    L_8016E300:
        c.V0 = c.V0 << 4;
        c.V1 = (uint)(2149056512);
        c.V1 = c.V1 - 20636;
        c.S3 = c.V0 + c.V1;
        c.A0 = (uint)(2147942400);
        c.A0 = memory.ReadU8(c.A0 + 13444);
        c.V1 = memory.ReadU8(c.S3 + 12);
        // Window test: the byte at 2147942400 + 13444 must be at least record byte +12 and below
        // that value + 7. With +12 = 10, counter values 10 to 16 continue, while 9 or 17 take the
        // exit path.
        c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.V1 + 7;
            goto L_8016E6FC;
        }
        c.V0 = c.V1 + 7;
        c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
        if (c.V0 == 0) {
            goto L_8016E6FC;
        }
        // A zero halfword at 2147942400 + 12134 also sends the entity to the exit path.
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 12134);
        if (c.V0 == 0) {
            goto L_8016E6FC;
        }
        // +44 counts calls; a nonzero value skips the one-time setup and goes straight to the
        // per-frame part.
        c.V0 = memory.ReadU16(c.S2 + 44);
        if (c.V0 != 0) {
            goto L_8016E5F4;
        }
        c.A0 = (uint)(2149056512);
        c.A0 = c.A0 - 24512;
        c.RA = (uint)(2149037276);
        Dispatcher.Call(c, m, 2149036388);
        c.V1 = (uint)(2149056512);
        c.V1 = memory.ReadU32(c.V1 - 20388);
        // Initial values: +84 gets the low half of 4294934544, +22 gets 272 and +90 gets 100. With
        // a nonzero selector these become +84 + 2, 296 and 102.
        c.V0 = (uint)(4294934544);
        memory.WriteU16(c.S2 + 84, (ushort)(c.V0));
        c.V0 = (uint)(272);
        memory.WriteU16(c.S2 + 22, (ushort)(c.V0));
        c.V0 = (uint)(100);
        if (c.V1 == 0) {
            memory.WriteU16(c.S2 + 90, (ushort)(c.V0));
            goto L_8016E3A4;
        }
        memory.WriteU16(c.S2 + 90, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S2 + 84);
        c.V1 = memory.ReadU16(c.S2 + 90);
        c.V0 = c.V0 + 2;
        memory.WriteU16(c.S2 + 84, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S2 + 22);
        c.V1 = c.V1 + 2;
        memory.WriteU16(c.S2 + 90, (ushort)(c.V1));
        c.V0 = c.V0 + 24;
        memory.WriteU16(c.S2 + 22, (ushort)(c.V0));
    L_8016E3A4:
        c.A0 = (uint)(2);
        c.V1 = memory.ReadU16(c.S2 + 22);
        c.A1 = memory.ReadU16(c.S3 + 8);
        c.V0 = (uint)(393216);
        memory.WriteU32(c.S2 + 52, c.V0);
        c.V1 = c.V1 + c.A1;
        memory.WriteU16(c.S2 + 22, (ushort)(c.V1));
        // Calls a routine read from 2147745792 - 14408 with A0 = 2 and A1 = 12. Its V0 is
        // sign-extended from 16 bits and stored at +100. A result of -1 skips all primitive setup
        // but still runs the rest of the first-call path.
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14408);
        c.A1 = (uint)(12);
        c.RA = (uint)(2149037396);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)(0xFFFFFFFF);
        if (c.V0 == c.V1) {
            memory.WriteU32(c.S2 + 100, c.V0);
            goto L_8016E4EC;
        }
        memory.WriteU32(c.S2 + 100, c.V0);
        c.S1 = (uint)(0);
        c.S5 = (uint)(1);
        c.V1 = memory.ReadU32(c.S2 + 100);
        c.S6 = (uint)(2);
        // Primitive address = 2148007936 + 28652 + index * 52, built from shifts that give
        // index*3, *12, *13 and then *52. Index 3 gives an offset of 156. The 8388608 bit set on
        // +52 marks the entity as holding this primitive index.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(2148007936);
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = memory.ReadU32(c.S2 + 52);
        c.V1 = (uint)(8388608);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S2 + 52, c.V0);
        c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
    // Loop over twelve primitives linked through their first word (S0 = *S0 at the end of each
    // pass). V0 enters holding the result of S1 < 4.
    L_8016E468:
        Interrupts.Poll(c, m);
        // For S1 below 4, byte +28 is first set to rand & 3 with +30 = 1. Those passes also
        // satisfy S1 < 7 and reach the rand & 7 store below, so the final +28 comes from the later
        // draw, and the extra rand call still advances the random sequence.
        if (c.V0 == 0) {
            c.V0 = (uint)(((int)c.S1 < 7) ? 1 : 0);
            goto L_8016E488;
        }
        c.V0 = (uint)(((int)c.S1 < 7) ? 1 : 0);
        c.RA = (uint)(2149037500);
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 3;
        memory.WriteU8(c.S0 + 28, (byte)(c.V0));
        memory.WriteU8(c.S0 + 30, (byte)(c.S5));
        c.V0 = (uint)(((int)c.S1 < 7) ? 1 : 0);
    // S1 of 7, 9 or 11 (odd and not below 7) get rand & 15 with +30 = 2; every other index gets
    // rand & 7 with +30 = 1.
    L_8016E488:
        if (c.V0 != 0) {
            c.V0 = c.S1 & 1;
            goto L_8016E4C8;
        }
        c.V0 = c.S1 & 1;
        if (c.V0 == 0) {
            goto L_8016E4C8;
        }
        c.RA = (uint)(2149037540);
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 15;
        memory.WriteU8(c.S0 + 28, (byte)(c.V0));
        memory.WriteU8(c.S0 + 30, (byte)(c.S6));
        goto L_8016E4E0;
    L_8016E4C8:
        c.RA = (uint)(2149037564);
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 7;
        memory.WriteU8(c.S0 + 28, (byte)(c.V0));
        memory.WriteU8(c.S0 + 30, (byte)(c.S5));
    L_8016E4E0:
        c.V0 = (uint)(715784192);
        c.V0 = c.V0 | 43691;
        long vres0 = (long)((int)c.S1) * (long)((int)c.V0);
        c.LO = (uint)vres0;
        c.HI = (uint)(vres0 >> 32);
        c.V1 = (uint)((int)c.S1 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
        memory.WriteU8(c.S0 + 40, (byte)(c.V0));
        // The last primitive (S1 = 11) overrides +28 with 24, +40 with 2 and +30 with 3.
        c.V0 = (uint)(11);
        if (c.S1 != c.V0) {
            c.V0 = (uint)(255);
            goto L_8016E524;
        }
        c.V0 = (uint)(255);
        c.V0 = (uint)(24);
        memory.WriteU8(c.S0 + 28, (byte)(c.V0));
        c.V0 = (uint)(3);
        memory.WriteU8(c.S0 + 40, (byte)(c.S6));
        memory.WriteU8(c.S0 + 30, (byte)(c.V0));
        c.V0 = (uint)(255);
    // Bytes +16 and +4 get 255, and bytes +17, +5, +18 and +6 all share one rand & 31 draw. +50
    // gets 776, and +38 copies the halfword at 2147942400 + 13308.
    L_8016E524:
        memory.WriteU8(c.S0 + 16, (byte)(c.V0));
        memory.WriteU8(c.S0 + 4, (byte)(c.V0));
        c.RA = (uint)(2149037652);
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 31;
        c.S1 = c.S1 + 1;
        memory.WriteU8(c.S0 + 17, (byte)(c.V0));
        memory.WriteU8(c.S0 + 5, (byte)(c.V0));
        memory.WriteU8(c.S0 + 18, (byte)(c.V0));
        memory.WriteU8(c.S0 + 6, (byte)(c.V0));
        c.V1 = (uint)(2147942400);
        c.V1 = memory.ReadU16(c.V1 + 13308);
        c.V0 = (uint)(776);
        memory.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.S1 < 12) ? 1 : 0);
        memory.WriteU16(c.S0 + 38, (ushort)(c.V1));
        // The next pointer is read after all stores to the current primitive, so the chain needs
        // twelve valid links from the allocated index.
        c.S0 = memory.ReadU32(c.S0);
        if (c.V0 != 0) {
            c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
            goto L_8016E468;
        }
        c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
    // Also reached when allocation returned -1. Byte +24 gets 48 and +36 gets the 13308 halfword
    // minus 2, then the routine at 2149036804 runs with the entity and A1 = 0.
    L_8016E4EC:
        c.A0 = c.S2;
        c.A1 = (uint)(0);
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 13308);
        c.V1 = (uint)(48);
        memory.WriteU8(c.S2 + 24, (byte)(c.V1));
        c.V0 = c.V0 - 2;
        memory.WriteU16(c.S2 + 36, (ushort)(c.V0));
        c.RA = (uint)(2149037748);
        Dispatcher.Call(c, m, 2149036804);
        // Only a signed +64 of 30 or more triggers the call through 2147745792 - 14348, with A1 =
        // ((selector + 1) << 12) | 56 and A2 = 0. Selector 0 gives 4152 and selector 1 gives 8248.
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 64);
        c.V0 = (uint)(((int)c.V0 < 30) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.S2;
            goto L_8016E5B0;
        }
        c.A0 = c.S2;
        c.A2 = (uint)(0);
        c.A1 = (uint)(2149056512);
        c.A1 = memory.ReadU32(c.A1 - 20388);
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14348);
        c.A1 = c.A1 + 1;
        c.A1 = c.A1 << 12;
        c.A1 = c.A1 | 56;
        c.RA = (uint)(2149037804);
        Dispatcher.Call(c, m, c.V0);
    L_8016E5B0:
        c.V0 = memory.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S2 + 44, (ushort)(c.V0));
    L_8016E5F4:
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU8(c.V0 + 13444);
        c.V1 = memory.ReadU8(c.S3 + 12);
        c.V0 = c.V0 - c.V1;
        memory.WriteU8(c.S2 + 172, (byte)(c.V0));
        // When the signed halfword at 2147942400 + 13354 equals 1 and the halfword at 2147942400 +
        // 13352 equals record byte +13, a routine from 2147745792 - 14372 runs with record
        // halfword +10 as A0.
        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 13354);
        c.V0 = (uint)(1);
        if (c.V1 != c.V0) {
            goto L_8016E6B4;
        }
        c.V1 = (uint)(2147942400);
        c.V1 = memory.ReadU16(c.V1 + 13352);
        c.V0 = memory.ReadU8(c.S3 + 13);
        if (c.V1 != c.V0) {
            goto L_8016E6B4;
        }
        c.A0 = memory.ReadU16(c.S3 + 10);
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14372);
        c.RA = (uint)(2149037912);
        Dispatcher.Call(c, m, c.V0);
    L_8016E6B4:
        c.A0 = memory.ReadU32(c.S3 + 4);
        c.A1 = memory.ReadU32(c.S3);
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14316);
        c.RA = (uint)(2149037940);
        Dispatcher.Call(c, m, c.V0);
        if ((int)c.V0 >= 0) {
            goto L_8016E714;
        }
    L_8016E6FC:
        c.A0 = c.S2;
        c.RA = (uint)(2149037956);
        Dispatcher.Call(c, m, 2149036128);
        goto L_8016EBDC;
    L_8016E714:
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU8(c.V0 + 13297);
        c.V1 = (uint)(short)memory.ReadU16(c.S2 + 86);
        memory.WriteU8(c.S2 + 25, (byte)(c.V0));
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 13300);
        memory.WriteU16(c.S2 + 28, (ushort)(c.V0));
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 13306);
        memory.WriteU16(c.S2 + 34, (ushort)(c.V0));
        // Repositioning runs only for signed +86 values 13, 34, 44 or 62; any other value returns
        // here.
        c.V0 = (uint)(13);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(34);
            goto L_8016E788;
        }
        c.V0 = (uint)(34);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(44);
            goto L_8016E788;
        }
        c.V0 = (uint)(44);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(62);
            goto L_8016E788;
        }
        c.V0 = (uint)(62);
        if (c.V1 != c.V0) {
            goto L_8016EBDC;
        }
    L_8016E788:
        c.V1 = memory.ReadU32(c.S2 + 100);
        c.V0 = (uint)(0xFFFFFFFF);
        if (c.V1 == c.V0) {
            c.S1 = (uint)(0);
            goto L_8016EBDC;
        }
        c.S1 = (uint)(0);
        c.V1 = memory.ReadU32(c.S2 + 100);
        // A3 points at a halfword table at 2149056512 - 20588, indexed below by S4 * 2.
        c.A3 = (uint)(2149056512);
        c.A3 = c.A3 - 20588;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(2148007936);
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = memory.ReadU32(c.S2 + 52);
        c.V1 = (uint)(8388608);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S2 + 52, c.V0);
    L_8016E7F4:
        Interrupts.Poll(c, m);
        // Maps +86 to a table index: 13 to 0, 34 to 1, 44 to 2 and 62 to 3. The earlier check
        // limits +86 to these four values and nothing in the loop writes it, so the branches that
        // reuse the old S4 are not taken.
        c.V1 = (uint)(short)memory.ReadU16(c.S2 + 86);
        c.V0 = (uint)(34);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1 < 35) ? 1 : 0);
            goto L_8016E814;
        }
        c.V0 = (uint)(((int)c.V1 < 35) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)(13);
            goto L_8016E800;
        }
        c.V0 = (uint)(13);
        if (c.V1 == c.V0) {
            c.A2 = c.S4 << 1;
            goto L_8016E80C;
        }
        c.A2 = c.S4 << 1;
        goto L_8016E82C;
    L_8016E800:
        c.V0 = (uint)(44);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(62);
            goto L_8016E81C;
        }
        c.V0 = (uint)(62);
        if (c.V1 == c.V0) {
            c.A2 = c.S4 << 1;
            goto L_8016E824;
        }
        c.A2 = c.S4 << 1;
        goto L_8016E82C;
    L_8016E80C:
        c.S4 = (uint)(0);
        goto L_8016E828;
    L_8016E814:
        c.S4 = (uint)(1);
        goto L_8016E828;
    L_8016E81C:
        c.S4 = (uint)(2);
        goto L_8016E828;
    L_8016E824:
        c.S4 = (uint)(3);
    L_8016E828:
        c.A2 = c.S4 << 1;
    L_8016E82C:
        c.V0 = c.A2 + c.A3;
        c.V0 = memory.ReadU16(c.V0);
        c.A0 = (uint)(0xFFFFFFFF);
        c.V1 = c.V0 - c.S1;
        c.V0 = memory.ReadU16(c.S2 + 20);
        if (c.V0 == 0) {
            c.A1 = c.V1;
            goto L_8016E85C;
        }
        c.A1 = c.V1;
        c.A1 = (uint)(0 - c.V1);
        c.A0 = (uint)(1);
    L_8016E85C:
        c.V0 = (uint)(715784192);
        c.V0 = c.V0 | 43691;
        long vres1 = (long)((int)c.S1) * (long)((int)c.V0);
        c.LO = (uint)vres1;
        c.HI = (uint)(vres1 >> 32);
        c.V0 = memory.ReadU16(c.S0 + 32);
        c.V0 = c.A0 + c.V0;
        memory.WriteU16(c.S0 + 32, (ushort)(c.V0));
        // A second table at 2149056512 - 20580 gives the vertical base for S4. The stores are: +8
        // = entity +2 plus the offset; +20 = that plus primitive +32; +10 = base + S1/6 + entity
        // +6; and +22 = the same plus byte +40.
        c.At = (uint)(2149056512);
        c.At = c.At + c.A2;
        c.A0 = memory.ReadU16(c.At - 20580);
        c.V0 = memory.ReadU16(c.S2 + 2);
        c.V1 = memory.ReadU16(c.S0 + 32);
        c.V0 = c.A1 + c.V0;
        memory.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = c.V0 + c.V1;
        c.A1 = memory.ReadU8(c.S0 + 28);
        c.V1 = (uint)((int)c.S1 >> 31);
        memory.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
        c.V1 = memory.ReadU16(c.S2 + 6);
        c.A0 = c.A0 + c.V0;
        c.V1 = c.A0 + c.V1;
        memory.WriteU16(c.S0 + 10, (ushort)(c.V1));
        c.V0 = memory.ReadU16(c.S2 + 6);
        c.V1 = memory.ReadU8(c.S0 + 40);
        c.A0 = c.A0 + c.V0;
        c.V0 = memory.ReadU8(c.S0 + 40);
        // Byte +40 grows by byte +30 while it is below byte +28. Example: +40 = 0, +30 = 2 and +28
        // = 5 give 2, 4 and 6 over three frames, after which it stops.
        c.V1 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
        c.V0 = c.V0 + c.A0;
        if (c.V1 == 0) {
            memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
            goto L_8016E94C;
        }
        memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = memory.ReadU8(c.S0 + 40);
        c.V1 = memory.ReadU8(c.S0 + 30);
        c.V0 = c.V0 + c.V1;
        memory.WriteU8(c.S0 + 40, (byte)(c.V0));
    L_8016E94C:
        c.V0 = memory.ReadU16(c.S0 + 50);
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 & 65527;
        memory.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.S1 < 12) ? 1 : 0);
        c.S0 = memory.ReadU32(c.S0);
        if (c.V0 != 0) {
            goto L_8016E7F4;
        }
    // The shared epilogue reloads RA and S0 to S6 from the 48-byte frame.
    L_8016EBDC:
        c.RA = memory.ReadU32(c.SP + 44);
        c.S6 = memory.ReadU32(c.SP + 40);
        c.S5 = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_056(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = c.SP - 56;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 48, c.RA);
        memory.WriteU32(c.SP + 44, c.S7);
        memory.WriteU32(c.SP + 40, c.S6);
        memory.WriteU32(c.SP + 36, c.S5);
        memory.WriteU32(c.SP + 32, c.S4);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        // S4 is the record index from byte +49 (low seven bits). A nonzero selector sets S2 = 128
        // and S5 = 24, and a zero one leaves both at 0. S2 feeds bytes +13, +25, +37 and +49, and
        // S5 is added to the +14 halfword.
        c.V0 = memory.ReadU8(c.S1 + 49);
        c.V1 = (uint)(2149056512);
        c.V1 = memory.ReadU32(c.V1 - 20388);
        if (c.V1 == 0) {
            c.S4 = c.V0 & 127;
            goto L_80170A1C;
        }
        c.S4 = c.V0 & 127;
        c.S2 = (uint)(128);
        c.S5 = (uint)(24);
        goto L_80170A20;
    L_80170A1C:
        c.S5 = (uint)(0);
        c.S2 = (uint)(0);
    L_80170A20:
        c.V0 = c.S4 << 3;
        c.V0 = c.V0 - c.S4;
        c.V0 = c.V0 << 1;
        c.V1 = (uint)(2149056512);
        c.V1 = c.V1 - 20532;
        c.A0 = memory.ReadU16(c.S1 + 44);
        if (c.A0 != 0) {
            c.S3 = c.V0 + c.V1;
            goto L_80170E0C;
        }
        c.S3 = c.V0 + c.V1;
        // +20 copies the halfword at 2147942400 + 13292. +130 is 20, or -20 when +20 is nonzero.
        // +128 is -5, unless bit 32 of the word at 2147942400 + 12076 is set, which makes it 11.
        // These two values are added to the +2 and +6 halfwords.
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 13292);
        memory.WriteU16(c.S1 + 20, (ushort)(c.V0));
        c.V1 = memory.ReadU16(c.S1 + 20);
        c.V0 = (uint)(20);
        if (c.V1 == 0) {
            memory.WriteU16(c.S1 + 130, (ushort)(c.V0));
            goto L_80170A9C;
        }
        memory.WriteU16(c.S1 + 130, (ushort)(c.V0));
        c.V0 = (uint)(4294967276);
        memory.WriteU16(c.S1 + 130, (ushort)(c.V0));
    L_80170A9C:
        c.V0 = (uint)(4294967291);
        memory.WriteU16(c.S1 + 128, (ushort)(c.V0));
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & 32;
        if (c.V0 == 0) {
            c.A0 = (uint)(4);
            goto L_80170ACC;
        }
        c.A0 = (uint)(4);
        c.V0 = (uint)(11);
        memory.WriteU16(c.S1 + 128, (ushort)(c.V0));
    L_80170ACC:
        c.V0 = memory.ReadU16(c.S1 + 2);
        c.A1 = memory.ReadU16(c.S1 + 130);
        c.V1 = memory.ReadU16(c.S1 + 6);
        c.A2 = memory.ReadU16(c.S1 + 128);
        c.V0 = c.V0 + c.A1;
        c.V1 = c.V1 + c.A2;
        memory.WriteU16(c.S1 + 2, (ushort)(c.V0));
        memory.WriteU16(c.S1 + 6, (ushort)(c.V1));
        // Allocates through 2147745792 - 14408 with A0 = 4 and A1 = 1. The sign-extended result
        // goes to +100, and -1 jumps to the exit path.
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14408);
        c.A1 = (uint)(1);
        c.RA = (uint)(2149038744);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(0xFFFFFFFF);
        if (c.V1 == c.V0) {
            memory.WriteU32(c.S1 + 100, c.V1);
            goto L_80171100;
        }
        memory.WriteU32(c.S1 + 100, c.V1);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(2148007936);
        c.V1 = c.V1 + 28652;
        // Record halfwords +0 and +2 each swap a pair of byte values. A nonzero +0 puts 192 in +36
        // and +12 and 128 in +48 and +24, while zero does the reverse. A nonzero +2 gives +25 and
        // +13 = S2 | 64 and +49 and +37 = S2, while zero does the reverse.
        c.A0 = (uint)(short)memory.ReadU16(c.S3);
        if (c.A0 == 0) {
            c.S0 = c.V0 + c.V1;
            goto L_80170C30;
        }
        c.S0 = c.V0 + c.V1;
        c.V0 = (uint)(192);
        memory.WriteU8(c.S0 + 36, (byte)(c.V0));
        memory.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = (uint)(128);
        goto L_80170C3C;
    L_80170C30:
        c.V0 = (uint)(128);
        memory.WriteU8(c.S0 + 36, (byte)(c.V0));
        memory.WriteU8(c.S0 + 12, (byte)(c.V0));
        c.V0 = (uint)(192);
    L_80170C3C:
        memory.WriteU8(c.S0 + 48, (byte)(c.V0));
        memory.WriteU8(c.S0 + 24, (byte)(c.V0));
        c.V0 = (uint)(short)memory.ReadU16(c.S3 + 2);
        if (c.V0 == 0) {
            c.V0 = c.S2 | 64;
            goto L_80170C7C;
        }
        c.V0 = c.S2 | 64;
        memory.WriteU8(c.S0 + 25, (byte)(c.V0));
        memory.WriteU8(c.S0 + 13, (byte)(c.V0));
        memory.WriteU8(c.S0 + 49, (byte)(c.S2));
        memory.WriteU8(c.S0 + 37, (byte)(c.S2));
        goto L_80170C88;
    L_80170C7C:
        memory.WriteU8(c.S0 + 25, (byte)(c.S2));
        memory.WriteU8(c.S0 + 13, (byte)(c.S2));
        memory.WriteU8(c.S0 + 49, (byte)(c.V0));
        memory.WriteU8(c.S0 + 37, (byte)(c.V0));
    // Record bytes +10, +11 and +12 go to the matching byte in each of the four 12-byte groups
    // starting at +4, +5 and +6. +26 gets 25, +50 gets 311, and +38 gets the 13308 halfword plus
    // 2.
    L_80170C88:
        c.V0 = memory.ReadU8(c.S3 + 10);
        memory.WriteU8(c.S0 + 40, (byte)(c.V0));
        memory.WriteU8(c.S0 + 28, (byte)(c.V0));
        memory.WriteU8(c.S0 + 16, (byte)(c.V0));
        memory.WriteU8(c.S0 + 4, (byte)(c.V0));
        c.V0 = memory.ReadU8(c.S3 + 11);
        memory.WriteU8(c.S0 + 41, (byte)(c.V0));
        memory.WriteU8(c.S0 + 29, (byte)(c.V0));
        memory.WriteU8(c.S0 + 17, (byte)(c.V0));
        memory.WriteU8(c.S0 + 5, (byte)(c.V0));
        c.V1 = memory.ReadU8(c.S3 + 12);
        c.V0 = (uint)(25);
        memory.WriteU16(c.S0 + 26, (ushort)(c.V0));
        memory.WriteU8(c.S0 + 42, (byte)(c.V1));
        memory.WriteU8(c.S0 + 30, (byte)(c.V1));
        memory.WriteU8(c.S0 + 18, (byte)(c.V1));
        memory.WriteU8(c.S0 + 6, (byte)(c.V1));
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU16(c.V0 + 13308);
        c.V1 = (uint)(311);
        memory.WriteU16(c.S0 + 50, (ushort)(c.V1));
        c.V1 = c.S4 & 65535;
        c.V0 = c.V0 + 2;
        memory.WriteU16(c.S0 + 38, (ushort)(c.V0));
        // +52 = 142737408. The branches route S4 values 0, 10, 20, 30 and 40 to 49 through the
        // block that copies +174 and +58 from the entity at +140 and sets bytes +70 = 30 and +71 =
        // 32; other indices skip it. The test S4 - 40 < 10 is unsigned, so indices below 40 wrap
        // to large values and fail it.
        c.V0 = (uint)(142737408);
        if (c.V1 == 0) {
            memory.WriteU32(c.S1 + 52, c.V0);
            goto L_80170D68;
        }
        memory.WriteU32(c.S1 + 52, c.V0);
        c.V0 = (uint)(10);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(20);
            goto L_80170D68;
        }
        c.V0 = (uint)(20);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(30);
            goto L_80170D68;
        }
        c.V0 = (uint)(30);
        if (c.V1 == c.V0) {
            c.V0 = c.S4 - 40;
            goto L_80170D68;
        }
        c.V0 = c.S4 - 40;
        c.V0 = (uint)((c.V0 < 10) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.S4 & 3;
            goto L_80170D40;
        }
        c.V0 = c.S4 & 3;
    L_80170D68:
        c.V0 = memory.ReadU32(c.S1 + 140);
        c.A0 = c.S1;
        c.V0 = memory.ReadU16(c.V0 + 174);
        c.A1 = (uint)(0);
        memory.WriteU16(c.S1 + 174, (ushort)(c.V0));
        c.RA = (uint)(2149039084);
        Dispatcher.Call(c, m, 2149036804);
        c.V0 = memory.ReadU32(c.S1 + 140);
        c.V1 = memory.ReadU16(c.V0 + 58);
        c.V0 = (uint)(30);
        memory.WriteU8(c.S1 + 70, (byte)(c.V0));
        c.V0 = (uint)(32);
        memory.WriteU8(c.S1 + 71, (byte)(c.V0));
        memory.WriteU16(c.S1 + 58, (ushort)(c.V1));
        c.V0 = c.S4 & 3;
    L_80170D40:
        if (c.V0 != 0) {
            goto L_80170DCC;
        }
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14372);
        c.A0 = (uint)(1548);
        c.RA = (uint)(2149039148);
        Dispatcher.Call(c, m, c.V0);
    L_80170DCC:
        c.V0 = memory.ReadU16(c.S3 + 8);
        memory.WriteU16(c.S1 + 30, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S1 + 44);
        c.V1 = memory.ReadU16(c.S3 + 6);
        memory.WriteU16(c.S1 + 126, (ushort)(0));
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 44, (ushort)(c.V0));
        memory.WriteU16(c.S1 + 124, (ushort)(c.V1));
    L_80170E0C:
        c.V1 = c.S4 & 65535;
        if (c.V1 == 0) {
            c.A0 = c.S1;
            goto L_80170E4C;
        }
        c.A0 = c.S1;
        c.V0 = (uint)(10);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(20);
            goto L_80170E4C;
        }
        c.V0 = (uint)(20);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(30);
            goto L_80170E4C;
        }
        c.V0 = (uint)(30);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(40);
            goto L_80170E4C;
        }
        c.V0 = (uint)(40);
        if (c.V1 != c.V0) {
            goto L_80171004;
        }
    L_80170E4C:
        c.V0 = c.S4 + 1;
        c.A2 = (uint)(0);
        c.V1 = (uint)(2149056512);
        c.V1 = memory.ReadU32(c.V1 - 20388);
        c.A1 = (uint)(short)memory.ReadU16(c.S1 + 126);
        c.V1 = c.V1 + 1;
        c.V1 = c.V1 << 12;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 + 56;
        c.V0 = (uint)(2147745792);
        c.V0 = memory.ReadU32(c.V0 - 14348);
        c.A1 = c.V1 + c.A1;
        c.RA = (uint)(2149039292);
        Dispatcher.Call(c, m, c.V0);
    L_80171004:
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.A0 = (uint)(short)memory.ReadU16(c.S3 + 4);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(2148007936);
        c.V1 = c.V1 + 28652;
        if (c.A0 == 0) {
            c.S0 = c.V0 + c.V1;
            goto L_80171078;
        }
        c.S0 = c.V0 + c.V1;
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 126);
        c.V0 = c.V0 << 1;
        c.At = (uint)(2149056512);
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU16(c.At - 20552);
        c.V0 = c.S5 + c.V0;
        goto L_80171080;
    L_80171078:
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 126);
        c.V0 = c.V0 << 1;
        c.At = (uint)(2149056512);
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU16(c.At - 20572);
        c.V0 = c.S5 + c.V0;
    L_80171080:
        memory.WriteU16(c.S0 + 14, (ushort)(c.V0));
        // +126 is raised after use, so steps 0 to 8 are shown, and when it reaches 9 the entity
        // goes to the exit call. Otherwise V0 = S4 - 30 feeds the next test.
        c.V0 = memory.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 126, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 9) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.S4 - 30;
            goto L_8017110C;
        }
        c.V0 = c.S4 - 30;
    L_80171100:
        c.A0 = c.S1;
        c.RA = (uint)(2149039448);
        Dispatcher.Call(c, m, 2149036128);
        goto L_80171388;
    // The unsigned test S4 - 30 < 20 holds for indices 30 to 49; those set +16 = 18 and keep the
    // current position. Other indices recompute +130 (38 or -38) and +128 (-5 or 11). They then
    // set +2 and +6 to these values plus the halfwords at 2147942400 + 13274 and 13278.
    L_8017110C:
        c.V0 = (uint)((c.V0 < 20) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)(18);
            goto L_8017112C;
        }
        c.V0 = (uint)(18);
        memory.WriteU16(c.S1 + 16, (ushort)(c.V0));
        goto L_80171168;
    L_8017112C:
        c.V1 = memory.ReadU16(c.S1 + 20);
        c.V0 = (uint)(38);
        if (c.V1 == 0) {
            memory.WriteU16(c.S1 + 130, (ushort)(c.V0));
            goto L_8017115C;
        }
        memory.WriteU16(c.S1 + 130, (ushort)(c.V0));
        c.V0 = (uint)(4294967258);
        memory.WriteU16(c.S1 + 130, (ushort)(c.V0));
    L_8017115C:
        c.V0 = (uint)(4294967291);
        memory.WriteU16(c.S1 + 128, (ushort)(c.V0));
        c.V0 = (uint)(2147942400);
        c.V0 = memory.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & 32;
        if (c.V0 == 0) {
            c.V0 = (uint)(11);
            goto L_80171190;
        }
        c.V0 = (uint)(11);
        memory.WriteU16(c.S1 + 128, (ushort)(c.V0));
    L_80171190:
        c.V0 = memory.ReadU16(c.S1 + 130);
        c.V1 = (uint)(2147942400);
        c.V1 = memory.ReadU16(c.V1 + 13274);
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S1 + 128);
        c.V1 = (uint)(2147942400);
        c.V1 = memory.ReadU16(c.V1 + 13278);
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.S1 + 6, (ushort)(c.V0));
    L_80171168:
        c.S7 = (uint)(8);
        c.S3 = memory.ReadU16(c.S1 + 30);
        c.S4 = memory.ReadU16(c.S1 + 2);
        c.S6 = memory.ReadU16(c.S1 + 6);
        c.V0 = memory.ReadU16(c.S1 + 20);
        c.S5 = memory.ReadU16(c.S1 + 124);
        c.A0 = c.S3 + 1536;
        if (c.V0 == 0) {
            c.S3 = c.A0;
            goto L_80171280;
        }
        c.S3 = c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039632);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        long vres2 = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)vres2;
        c.HI = (uint)(vres2 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        goto L_80171298;
    L_80171280:
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039676);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        long vres3 = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)vres3;
        c.HI = (uint)(vres3 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
    L_80171298:
        memory.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039720);
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        long vres4 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres4;
        c.HI = (uint)(vres4 >> 32);
        // Corner 1 (+8, +10) used +30 + 1536. A0 now drops by 1024 for corner 2 (+20, +22), which
        // is +30 + 512.
        c.A0 = c.S3 - 1024;
        c.V0 = c.LO;
        // S7 holds 8, so this is the same >> 8 used for the x values.
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        memory.WriteU16(c.S0 + 10, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.S3 = c.A0;
            goto L_8017138C;
        }
        c.S3 = c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039784);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        long vres5 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres5;
        c.HI = (uint)(vres5 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        goto L_80171390;
    L_8017138C:
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039820);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        long vres6 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres6;
        c.HI = (uint)(vres6 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
    L_80171390:
        memory.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039856);
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        long vres7 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres7;
        c.HI = (uint)(vres7 >> 32);
        // Corner 3 (+32, +34) is a further 2048 lower, at +30 - 1536.
        c.A0 = c.S3 - 2048;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        memory.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.S3 = c.A0;
            goto L_8017151C;
        }
        c.S3 = c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039920);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        long vres8 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres8;
        c.HI = (uint)(vres8 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        goto L_80171524;
    L_8017151C:
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039956);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        long vres9 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres9;
        c.HI = (uint)(vres9 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
    L_80171524:
        memory.WriteU16(c.S0 + 32, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149039992);
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        long vres10 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres10;
        c.HI = (uint)(vres10 >> 32);
        // Corner 4 (+44, +46) goes back up 1024 to +30 - 512, so the four angles are a quarter of
        // 4096 apart around the circle.
        c.A0 = c.S3 + 1024;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        memory.WriteU16(c.S0 + 34, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.S3 = c.A0;
            goto L_80171658;
        }
        c.S3 = c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149040056);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        long vres11 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres11;
        c.HI = (uint)(vres11 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 - c.V0;
        goto L_8017165C;
    L_80171658:
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149040092);
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        long vres12 = (long)((int)c.V0) * (long)((int)c.S2);
        c.LO = (uint)vres12;
        c.HI = (uint)(vres12 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S4 + c.V0;
    L_8017165C:
        memory.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = (uint)(2149040128);
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.S5 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        long vres13 = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)vres13;
        c.HI = (uint)(vres13 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> ((int)c.S7 & 31));
        c.V0 = c.S6 - c.V0;
        memory.WriteU16(c.S0 + 46, (ushort)(c.V0));
    // The shared exit reloads RA and S0 to S7 from the 56-byte frame; the exit-call path also ends
    // here.
    L_80171388:
        c.RA = memory.ReadU32(c.SP + 48);
        c.S7 = memory.ReadU32(c.SP + 44);
        c.S6 = memory.ReadU32(c.SP + 40);
        c.S5 = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Empty entry: returns with the context and memory unchanged, as do the other empty methods
    /// below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_056(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Only sets V0 to 56 and touches no memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_056(CpuContext c, IMemory m) {
        c.V0 = (uint)(56);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_056(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_056(CpuContext c, IMemory m) {
    }
}
