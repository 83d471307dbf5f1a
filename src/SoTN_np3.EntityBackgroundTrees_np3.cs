/*
 * Draws a strip of 64-by-56 tree quads for an entity into a chain of 52-byte records. On the first
 * run (halfword 44 is zero), it initializes the entity and calls a function pointer with arguments
 * 4 and 32 for a record index. It destroys itself on −1; otherwise it saves the index and chain
 * start and fills fixed texture fields in each record. Every run picks a depth and x offset from
 * the low 4 bits of halfword 48, then projects a point. It tiles quads from left of the screen
 * until a right edge reaches 320 and marks leftover records with 8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBackgroundTrees_np3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 112-byte frame and saves RA and S0–S3. S2 keeps the entity pointer, and L0
        // restores everything.
        c.SP = c.SP - 112u;
        mem.WriteU32(c.SP + 96u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 104u, c.RA);
        mem.WriteU32(c.SP + 100u, c.S3);
        mem.WriteU32(c.SP + 92u, c.S1);
        mem.WriteU32(c.SP + 88u, c.S0);
        c.V0 = mem.ReadU16(c.S2 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2728u;
            c.RA = 2149267264u;
            InitializeEntity_np3(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 32u;
            c.RA = 2149267288u;
            Dispatcher.Call(c, m, c.V0);
            // The sign-extended low halfword is the index, and −1 destroys the entity and returns.
            // Any other value gives record base + 52·index, so index 2 is base + 104.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S2;
                c.RA = 2149267316u;
                DestroyEntity_np3(c, m);
                goto L0;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S2 + 100u, c.A1);
            mem.WriteU32(c.S2 + 124u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A0 == 0u) {
                mem.WriteU32(c.S2 + 52u, c.V0);
            } else {
                mem.WriteU32(c.S2 + 52u, c.V0);
                // Each record gets texture corners u 191..255 and v 128..184, plus 15, 90 and 8 at
                // offsets 26, 38 and 50. Offset 14 gets the halfword at 2149056512+4264 chosen by
                // the low 4 bits of entity halfword 48; value 3 reads bytes 6–7.
                c.T3 = 15u;
                c.T2 = 2149056512u;
                c.T2 = c.T2 + 4264u;
                c.A3 = 191u;
                c.A2 = 255u;
                c.A1 = 128u;
                c.V1 = 184u;
                c.T1 = 90u;
                c.T0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A0 + 26u, (ushort)c.T3);
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    c.V0 = c.V0 & 15u;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.T2;
                    c.V0 = mem.ReadU16(c.V0);
                    mem.WriteU8(c.A0 + 36u, (byte)c.A3);
                    mem.WriteU8(c.A0 + 12u, (byte)c.A3);
                    mem.WriteU8(c.A0 + 48u, (byte)c.A2);
                    mem.WriteU8(c.A0 + 24u, (byte)c.A2);
                    mem.WriteU8(c.A0 + 25u, (byte)c.A1);
                    mem.WriteU8(c.A0 + 13u, (byte)c.A1);
                    mem.WriteU8(c.A0 + 49u, (byte)c.V1);
                    mem.WriteU8(c.A0 + 37u, (byte)c.V1);
                    mem.WriteU16(c.A0 + 38u, (ushort)c.T1);
                    mem.WriteU16(c.A0 + 50u, (ushort)c.T0);
                    mem.WriteU16(c.A0 + 14u, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                } while (c.A0 != 0u);
            }
        }
        // The low 4 bits of halfword 48 also pick a 4-byte entry at 2149056512+4248. Its first
        // halfword is the depth, and its second is the x offset used after projection.
        c.V0 = mem.ReadU16(c.S2 + 48u);
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S3 = (uint)(short)mem.ReadU16(c.At + 4248u);
        c.A0 = 1024u;
        c.RA = 2149267540u;
        SoTN_main.SetGeomScreen(c, m);
        // Bit 8 of halfword 48 moves the geometry offset's y from 128 to 152.
        c.V0 = mem.ReadU16(c.S2 + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.A0 = 128u;
            c.A1 = 152u;
        } else {
            c.A0 = 128u;
            c.A1 = 128u;
        }
        c.RA = 2149267588u;
        SoTN_main.SetGeomOffset(c, m);
        c.S1 = 2149056512u;
        c.S1 = c.S1 + 4280u;
        c.A0 = c.S1;
        c.S0 = c.SP + 40u;
        c.A1 = c.S0;
        c.RA = 2149267612u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        // Translation is the entity's signed halfwords at 2 and 6, each minus 128, with z = depth
        // + 1024.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.A1 = c.SP + 24u;
        c.V0 = c.V0 - 128u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V1 = c.S3 + 1024u;
        mem.WriteU32(c.SP + 32u, c.V1);
        c.V0 = c.V0 - 128u;
        mem.WriteU32(c.SP + 28u, c.V0);
        c.RA = 2149267656u;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149267664u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149267672u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = c.S1;
        c.A1 = c.SP + 72u;
        c.A2 = c.SP + 76u;
        c.A3 = c.SP + 80u;
        c.RA = 2149267692u;
        SoTN_main.RotTransPers(c, m);
        // The low halfword is screen x and the high one is signed y. X is reduced modulo 64, moved
        // one 64-wide step left and shifted by the table offset, so x 200 with offset 10 gives 8 −
        // 64 − 10 = −66.
        c.V0 = mem.ReadU32(c.SP + 72u);
        c.A1 = c.V0 & 65535u;
        c.V1 = c.A1;
        if ((int)c.A1 >= 0) {
            c.A2 = (uint)((int)c.V0 >> 16);
        } else {
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V1 = c.A1 + 63u;
        }
        c.V0 = (uint)((int)c.V1 >> 6);
        c.V0 = c.V0 << 6;
        c.A1 = c.A1 - c.V0;
        c.V0 = mem.ReadU16(c.S2 + 48u);
        c.A1 = c.A1 - 64u;
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.At + 4250u);
        c.A0 = mem.ReadU32(c.S2 + 124u);
        c.A1 = c.A1 - c.V0;
        // Each pass steps x by 64 and writes a quad from the previous x to the new one, with top y
        // − 56 and bottom y, and sets offset 50 to 2.
        c.V0 = (uint)((int)c.A1 < 320 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.A3 = c.A2;
            c.A2 = c.A2 - 56u;
            c.T0 = 2u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.A1 + 64u;
                c.A1 = c.V0;
                c.V0 = c.A1;
                mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                c.V0 = (uint)((int)c.A1 < 320 ? 1 : 0);
                mem.WriteU16(c.A0 + 32u, (ushort)c.V1);
                mem.WriteU16(c.A0 + 8u, (ushort)c.V1);
                mem.WriteU16(c.A0 + 22u, (ushort)c.A2);
                mem.WriteU16(c.A0 + 10u, (ushort)c.A2);
                mem.WriteU16(c.A0 + 46u, (ushort)c.A3);
                mem.WriteU16(c.A0 + 34u, (ushort)c.A3);
                mem.WriteU16(c.A0 + 50u, (ushort)c.T0);
                c.A0 = mem.ReadU32(c.A0);
                // Stops after the first tile whose right edge reaches 320; start −56 gives edges
                // 8, 72, 136, 200, 264 and 328, six tiles.
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.A1;
            }
            c.V1 = c.A1;
        }
        // Records after the last tile get 8 at offset 50.
        if (c.A0 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
        L0:
        c.RA = mem.ReadU32(c.SP + 104u);
        c.S3 = mem.ReadU32(c.SP + 100u);
        c.S2 = mem.ReadU32(c.SP + 96u);
        c.S1 = mem.ReadU32(c.SP + 92u);
        c.S0 = mem.ReadU32(c.SP + 88u);
        c.SP = c.SP + 112u;
    }

}
