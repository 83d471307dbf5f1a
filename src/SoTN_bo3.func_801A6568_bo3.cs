/*
 * Runs an entity state machine like func_801A6370's, with five states in the halfword at +0x2C of
 * the entity in A0 and a jump table at 0x8019CB10, the 24 bytes right after that function's
 * six-entry table. Its blocks alternate between waiting on the byte at 0x8003BEB1 or bit 1 of the
 * halfword at 0x80180C66 and waiting for the 0x8003C7F8 pointer to return zero, storing a value at
 * 0x80097910 that is later passed to the 0x8003C7DC pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219 // Variable assigned but never used

namespace Recompiled;

public static partial class SoTN_bo3 {
    // Overlay function at 0x801A6568
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A6568_bo3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // States 5 and above skip the table and return with the state unchanged.
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            // Each table word is a code address mapped to a label; any other address is handed to
            // Dispatcher.Call and the method returns.
            c.V0 = mem.ReadU32(c.At - 0x34F0u);
            switch (c.V0) {
                case 0x801A65A4: goto L_801A65A4;
                case 0x801A65D8: goto L_801A65D8;
                case 0x801A6610: goto L_801A6610;
                case 0x801A665C: goto L_801A665C;
                case 0x801A66A4: goto L_801A66A4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // A nonzero byte at 0x8003BEB1 right after initialization destroys the entity; a zero byte
        // falls into the next block in the same call.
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
                goto L_801A66E8;
            }
        // Bit 1 of the halfword at 0x80180C66 sets 0x80097928 to 1, stores 797 at 0x80097910 and
        // advances the state.
        L_801A65D8:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU16(c.V0 + 0xC66u);
            c.V0 = c.V0 & 0x2u; /* andi */
            if (c.V0 == 0u) {
                c.V0 = 0u | 1u; /* ori */
                goto L_801A66E8;
            }
            c.V0 = 0u | 1u; /* ori */
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7928u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = 797u;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7910u, c.V1);
            c.V0 = c.V0 + 1u; /* addiu */
            goto L_801A66E4;
        // After a zero result the stored value is passed on and the state advances, then execution
        // continues into L_801A665C, so one call may advance and then set state 4.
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
        L_801A665C:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU8(c.V0 - 0x414Fu);
            if (c.V0 == 0u) {
                goto L_801A66E8;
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
            // The state is set to 4 outright, so the next call runs whatever table entry 4 names.
            c.V0 = 0u | 0x4u; /* ori */
            goto L_801A66E4;
        L_801A66A4:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801A66B8u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u) {
                goto L_801A66E8;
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
        L_801A66E4:
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
    // Reloads S0 and RA and pops the 24-byte frame on every path that reaches here.
    L_801A66E8:
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 24u;
    }
}
