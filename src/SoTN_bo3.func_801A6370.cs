/*
 * Steps an entity through a scripted sequence keyed by the halfword state at +0x2C (offset 44) of
 * the entity passed in A0. A state below 6 reads a code address from the table at 0x8019CAF8 and
 * jumps to the matching block. Each block polls a flag or callback, writes the globals at
 * 0x80097910 and 0x80097928, calls the pointers held at 0x8003C7DC and 0x8003C7F8, and advances
 * the state, so the sequence progresses over several calls. The blocks from L_801A65A4 on have the
 * same bodies as those in func_801A6568_bo3 and use their own epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219 // Variable assigned but never used

namespace Recompiled;

public static partial class SoTN_bo3 {
    // Overlay function at 0x801A6370
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A6370(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Saves S0 and RA in a 24-byte frame; S0 keeps the entity pointer across the calls below.
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // States 6 and up leave through the epilogue with the state unchanged; state 2, for
        // example, reads the word at 0x8019CAF8 + 8 = 0x8019CB00.
        c.V0 = c.V1 < 6u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x3508u);
            // The table words are code addresses mapped here to labels; an address not listed is
            // handed to Dispatcher.Call and this method returns after it.
            switch (c.V0) {
                case 0x801A63AC: goto L_801A63AC;
                case 0x801A6400: goto L_801A6400;
                case 0x801A6434: goto L_801A6434;
                case 0x801A6480: goto L_801A6480;
                case 0x801A64D0: goto L_801A64D0;
                case 0x801A6508: goto L_801A6508;
                case 0x801A65A4: goto L_801A65A4;
                case 0x801A65D8: goto L_801A65D8;
                case 0x801A6610: goto L_801A6610;
                case 0x801A665C: goto L_801A665C;
                case 0x801A66A4: goto L_801A66A4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Initializes the entity from data at 0x80180564, then calls the pointer at 0x8003C840
        // with A0 = 5 and A1 = 0; a nonzero result destroys the entity and exits, a zero result
        // calls the 0x8003C7DC pointer with 144 and falls into the next block in the same call.
        L_801A63AC:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x564u; /* addiu */
            c.RA = 0x801A63BCu;
            BO3_InitializeEntity(c, m);
            c.A0 = 0u | 5u; /* addiu */
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37C0u);
            c.A1 = 0u | 0u; /* addiu */
            c.RA = 0x801A63D4u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x801A63E4u;
                DestroyEntity_bo3(c, m);
                goto L_Epilogue;
            }
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0u | 144u; /* addiu */
            c.RA = 0x801A6400u;
            Dispatcher.Call(c, m, c.V0);
        // Waits for bit 0 of the word at 0x80180D48; once it is set, clears 0x80097928, stores
        // 0x31D (797) at 0x80097910 and advances the state by one.
        L_801A6400:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 + 0xD48u);
            c.V0 = c.V0 & 0x1u; /* andi */
            if (c.V0 == 0u) {
                c.V1 = 0u | 0x31Du; /* ori */
                goto L_Epilogue;
            }
            c.V1 = 0u | 0x31Du; /* ori */
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7928u, 0u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7910u, c.V1);
            c.V0 = c.V0 + 1u; /* addiu */
            goto L_StoreState;
        // Once the 0x8003C7F8 pointer returns zero, the value stored at 0x80097910 is passed to
        // the 0x8003C7DC pointer and the state advances; either way control falls into the bit 1
        // test, so one call can move state s to s+2.
        L_801A6434:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801A6448u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u) {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 0x7910u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7928u, 0u);
                c.RA = 0x801A6470u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        // On bit 1 of the word at 0x80180D48, calls the 0x8003C7DC pointer with 145, stores 0x30B
        // (779) at 0x80097910, clears 0x80097928 and advances.
        L_801A6480:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 + 0xD48u);
            c.V0 = c.V0 & 0x2u; /* andi */
            if (c.V0 == 0u) {
                goto L_Epilogue;
            }
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0u | 145u; /* addiu */
            c.RA = 0x801A64ACu;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 0u | 0x30Bu /* ori */;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7910u, c.V0);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7928u, 0u);
            c.V1 = c.V1 + 1u; /* addiu */
            mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
            goto L_Epilogue;
        // On bit 2, sets 0x80097928 to 1 and 0x80097910 to 779 before advancing.
        L_801A64D0:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 + 0xD48u);
            c.V0 = c.V0 & 0x4u; /* andi */
            if (c.V0 == 0u) {
                c.V0 = 0u | 0x1u; /* ori */
                goto L_Epilogue;
            }
            c.V0 = 0u | 0x1u; /* ori */
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7928u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = 779u;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7910u, c.V1);
            c.V0 = c.V0 + 1u; /* addiu */
            goto L_StoreState;
        // Same wait as L_801A6434 without the fall-through: a nonzero result exits, zero passes
        // the stored value on and advances.
        L_801A6508:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801A651Cu;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u) {
                goto L_Epilogue;
            }
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 0x7910u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7928u, 0u);
            c.RA = 0x801A6544u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u; /* addiu */
        // Common tail that writes the next state, held in V0, back to +0x2C.
        L_StoreState:
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
    // Reloads S0 and RA and pops the frame for every block above.
    L_Epilogue:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    // Initializes from 0x80180564 and destroys the entity if the byte at 0x8003BEB1 is nonzero;
    // otherwise falls into the bit 1 test on the halfword at 0x80180C66.
    L_801A65A4:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x564u; /* addiu */
        c.RA = 0x801A65B4u;
        BO3_InitializeEntity(c, m);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU8(c.V0 - 0x414Fu);
        if (c.V0 != 0u) {
            c.A0 = c.S0;
            c.RA = 0x801A65D0u;
            DestroyEntity_bo3(c, m);
            goto L_EpilogueLate;
        }
    L_801A65D8:
        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU16(c.V0 + 0xC66u);
        c.V0 = c.V0 & 0x2u; /* andi */
        if (c.V0 == 0u) {
            c.V0 = 0u | 1u; /* ori */
            goto L_EpilogueLate;
        }
        c.V0 = 0u | 1u; /* ori */
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 0x7928u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V1 = 797u;
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u; /* addiu */
        goto L_StoreStateLate;
    // Like L_801A6434, but after a zero result it falls into the 0x8003BEB1 test instead of the
    // bit 1 test.
    L_801A6610:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3808u);
        c.RA = 0x801A6624u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0u) {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 0x7910u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7928u, 0u);
            c.RA = 0x801A664Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
    // When the byte at 0x8003BEB1 is nonzero, calls the 0x8003C7DC pointer with 144, sets
    // 0x80097928 to 1 and 0x80097910 to 779, and writes state 4 directly rather than adding one.
    L_801A665C:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU8(c.V0 - 0x414Fu);
        if (c.V0 == 0u) {
            goto L_EpilogueLate;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0u | 144u; /* addiu */
        c.RA = 0x801A6684u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0u | 0x1u; /* ori */
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 0x7928u, c.V0);
        c.V0 = 0u | 0x30Bu /* ori */;
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 0x7910u, c.V0);
        c.V0 = 0u | 0x4u; /* ori */
        goto L_StoreStateLate;
    L_801A66A4:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3808u);
        c.RA = 0x801A66B8u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0u) {
            goto L_EpilogueLate;
        }
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 0x7910u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.At = 0x80090000u;
        mem.WriteU32(c.At + 0x7928u, 0u);
        c.RA = 0x801A66E0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u; /* addiu */
    L_StoreStateLate:
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
    L_EpilogueLate:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
