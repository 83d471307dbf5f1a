/*
 * Three routines drive one stage entity and the effects it spawns. They work only through the
 * register fields of the CPU context and through emulated memory. Each routine sets up a stack
 * frame below SP, saves the callee-saved registers and RA it uses, and restores them before a
 * normal return. func_801C8D44 is the per-frame state machine: it allocates a primitive, moves the
 * entity relative to the player, calls func_801C8B14 to build and project a rotated, scaled
 * four-corner shape, and finally spawns six children and destroys itself. func_801C922C counts
 * down, steps or reinitializes a single spawned entity.
 */
using System;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Works on the object whose pointer is stored at 0x8006C3B8 (0x80070000 - 0x3c48); that
        /// pointer is read again before each use rather than kept in a register. The byte at +0x88
        /// is a phase: 0 runs one-time setup and moves to 1, 1 advances two halfwords on every
        /// call, and any other value skips both. The geometry state is then set and RotTransPers4
        /// writes four projected corners into the primitive whose address is at +0x7c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8B14(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory _m)
        {
            // The direct cast throws InvalidCastException if the caller passes some other IMemory
            // implementation.
            var m = (global::ZalriVel.Runtime.Memory.PSMemory)_m;
            c.A3 = 0x80070000u;
            c.A3 = m.ReadU32(c.A3 - 0x3c48u);
            // Frame layout: RA/S1/S0 at 0x70-0x78, a copied 8-byte vector at 0x60, scratch outputs
            // at 0x68 and 0x6c, the matrix at 0x40, a 3-word vector at 0x30, three angles at 0x28,
            // and outgoing stack arguments at 0x10-0x24.
            c.SP = c.SP - 0x80u;
            m.WriteU32((uint)(c.SP + 0x78u), c.RA);
            m.WriteU32((uint)(c.SP + 0x74u), c.S1);
            m.WriteU32((uint)(c.SP + 0x70u), c.S0);
            c.A1 = 0x801b0000u;
            c.A1 = c.A1 + 0x5d8cu;
            // Each left/right pair loads one 32-bit word that may be unaligned. Together they copy
            // 8 bytes from 0x801B5D8C into SP+0x60, and that copy is the vector later handed to
            // RotMatrix.
            c.V0 = m.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = m.ReadWordRight(c.V0, c.A1);
            c.V1 = m.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = m.ReadWordRight(c.V1, c.A1 + 4u);
            m.WriteWordLeft((uint)(c.SP + 0x63u), c.V0);
            m.WriteWordRight((uint)(c.SP + 0x60u), c.V0);
            m.WriteWordLeft((uint)(c.SP + 0x67u), c.V1);
            m.WriteWordRight((uint)(c.SP + 0x64u), c.V1);
            c.V1 = m.ReadU8(c.A3 + 0x88u);
            // Phase 0 falls through to setup, phase 1 jumps to L0, and any other value goes
            // straight to L1. V0 is 1 on every path.
            if (c.V1 == 0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            // A2 is the primitive pointer at +0x7c, so it must already be valid when phase 0 runs.
            c.A2 = m.ReadU32(c.A3 + 0x7cu);
            c.V0 = 0xc0u;
            m.WriteU16((uint)(c.A3 + 0x8cu), (ushort)0x0u);
            m.WriteU8((uint)(c.A2 + 0x6u), (byte)c.V0);
            m.WriteU8((uint)(c.A2 + 0x5u), (byte)c.V0);
            m.WriteU8((uint)(c.A2 + 0x4u), (byte)c.V0);
            // The word at +4 is read after three of its bytes are set to 0xc0. Copying it to
            // +0x10, +0x1c and +0x28 gives the four entries one shared value, and the byte at +7
            // is carried along unchanged.
            c.V1 = m.ReadU32(c.A2 + 0x4u);
            c.A0 = m.ReadU32(c.A2 + 0x4u);
            c.A1 = m.ReadU32(c.A2 + 0x4u);
            c.V0 = 0x37u;
            m.WriteU16((uint)(c.A2 + 0x32u), (ushort)c.V0);
            m.WriteU32((uint)(c.A2 + 0x10u), c.V1);
            m.WriteU32((uint)(c.A2 + 0x1cu), c.A0);
            m.WriteU32((uint)(c.A2 + 0x28u), c.A1);
            c.V1 = 0x80070000u;
            c.V1 = m.ReadU32(c.V1 - 0x3c48u);
            c.V0 = 0x1u;
            // Phase becomes 1, so this setup runs only once until something clears +0x88 again.
            m.WriteU8((uint)(c.V1 + 0x88u), (byte)c.V0);
            goto L1;
            // Adds 0x100 to +0x8e and 0x200 to +0x8c on each call, storing 16 bits so both wrap.
            // For example, +0x8c goes 0, 0x200, 0x400 and returns to 0 after 128 calls. +0x8c
            // later becomes the X and Y scale, and +0x8e the Z rotation angle.
            L0:
            c.V0 = m.ReadU16((uint)(c.A3 + 0x8eu));
            c.V1 = m.ReadU16((uint)(c.A3 + 0x8cu));
            c.V0 = c.V0 + 0x100u;
            c.V1 = c.V1 + 0x200u;
            m.WriteU16((uint)(c.A3 + 0x8eu), (ushort)c.V0);
            m.WriteU16((uint)(c.A3 + 0x8cu), (ushort)c.V1);
            L1:
            c.A0 = 0x200u;
            c.RA = 0x801c8be0u;
            SoTN_main.SetGeomScreen(c, _m);
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3c48u);
            // The offset comes from the sign-extended halfwords +2 and +6. X moves 10 right when
            // +0x14 is nonzero and 10 left otherwise, and Y drops by 2. For example, X=100 and
            // Y=50 with +0x14=1 give an offset of (110, 48).
            c.A0 = (uint) (short) m.ReadU16((uint)(c.V0 + 0x2u));
            c.V1 = m.ReadU16((uint)(c.V0 + 0x14u));
            c.A1 = (uint) (short) m.ReadU16((uint)(c.V0 + 0x6u));
            if (c.V1 != 0u)
            {
                c.A0 = c.A0 + 0xau;
            }
            else
            {
                c.A0 = c.A0 - 0xau;
            }

            c.A1 = c.A1 - 0x2u;
            c.RA = 0x801c8c14u;
            SoTN_main.SetGeomOffset(c, _m);
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3c48u);
            // Builds three halfword angles at SP+0x28: 0 at +0x28, 0xFD20 (-0x2e0) or 0x2e0 at
            // +0x2a depending on whether +0x14 is nonzero, and the rotation counter +0x8e at
            // +0x2c.
            m.WriteU16((uint)(c.SP + 0x28u), (ushort)0x0u);
            c.V0 = m.ReadU16((uint)(c.V0 + 0x14u));
            if (c.V0 != 0)
            {
                c.V0 = 0xfffffd20u;
            }
            else
            {
                c.V0 = 0xfffffd20u;
                c.V0 = 0x2e0u;
            }

            m.WriteU16((uint)(c.SP + 0x2au), (ushort)c.V0);
            // RotMatrix fills the matrix at SP+0x40 (S0) from the vector copied to SP+0x60.
            // RotMatrixZ and then RotMatrixY apply the stored angles on top of it, each reloaded
            // and sign-extended from the frame.
            c.A0 = c.SP + 0x60u;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3c48u);
            c.S0 = c.SP + 0x40u;
            c.V0 = m.ReadU16((uint)(c.V0 + 0x8eu));
            c.A1 = c.S0;
            m.WriteU16((uint)(c.SP + 0x2cu), (ushort)c.V0);
            c.RA = 0x801c8c58u;
            SoTN_main.RotMatrix(c, _m);
            c.A0 = (uint) (short) m.ReadU16((uint)(c.SP + 0x2cu));
            c.A1 = c.S0;
            c.RA = 0x801c8c64u;
            SoTN_main.RotMatrixZ(c, _m);
            c.A0 = (uint) (short) m.ReadU16((uint)(c.SP + 0x2au));
            c.A1 = c.S0;
            c.RA = 0x801c8c70u;
            SoTN_main.RotMatrixY(c, _m);
            c.A0 = c.S0;
            c.S1 = c.SP + 0x30u;
            c.A1 = c.S1;
            c.V0 = 0x200u;
            // Translation vector (0, 0, 0x200) is written at SP+0x30 and consumed by TransMatrix.
            // The same buffer is then overwritten as the scale vector.
            m.WriteU32((uint)(c.SP + 0x30u), 0x0u);
            m.WriteU32((uint)(c.SP + 0x34u), 0x0u);
            m.WriteU32((uint)(c.SP + 0x38u), c.V0);
            c.RA = 0x801c8c90u;
            SoTN_main.TransMatrix(c, _m);
            c.V1 = 0x80070000u;
            c.V1 = m.ReadU32(c.V1 - 0x3c48u);
            c.A0 = c.S0;
            // Scale vector is (s, s, 0x1000), where s is the sign-extended growth counter +0x8c.
            // It has to be written after TransMatrix because it shares the buffer at SP+0x30.
            c.V0 = (uint) (short) m.ReadU16((uint)(c.V1 + 0x8cu));
            c.A1 = c.S1;
            m.WriteU32((uint)(c.SP + 0x30u), c.V0);
            c.V1 = (uint) (short) m.ReadU16((uint)(c.V1 + 0x8cu));
            c.V0 = 0x1000u;
            m.WriteU32((uint)(c.SP + 0x38u), c.V0);
            m.WriteU32((uint)(c.SP + 0x34u), c.V1);
            c.RA = 0x801c8cbcu;
            SoTN_main.ScaleMatrix(c, _m);
            c.A0 = c.S0;
            c.RA = 0x801c8cc4u;
            // Loads the finished matrix as the current rotation and translation; both must be set
            // before the projection below.
            SoTN_main.SetRotMatrix(c, _m);
            c.A0 = c.S0;
            c.RA = 0x801c8cccu;
            SoTN_main.SetTransMatrix(c, _m);
            // A0-A3 point to four input vertices at 0x801820F8, 0x80182100, 0x80182108 and
            // 0x80182110. These are 8 bytes apart.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x20f8u;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0x2100u;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3c48u);
            c.A3 = 0x80180000u;
            c.A3 = c.A3 + 0x2110u;
            c.A2 = m.ReadU32((uint)(c.V0 + 0x7cu));
            // Stack slots 0x10-0x1c receive output addresses inside the primitive at +8, +0x14,
            // +0x20 and +0x2c, which are 12 bytes apart. Slots 0x20 and 0x24 point to scratch
            // words in this frame that nothing reads afterwards.
            c.V0 = c.SP + 0x68u;
            m.WriteU32((uint)(c.SP + 0x20u), c.V0);
            c.V0 = c.SP + 0x6cu;
            m.WriteU32((uint)(c.SP + 0x24u), c.V0);
            c.V0 = c.A2 + 0x8u;
            m.WriteU32((uint)(c.SP + 0x10u), c.V0);
            c.V0 = c.A2 + 0x14u;
            m.WriteU32((uint)(c.SP + 0x14u), c.V0);
            c.V0 = c.A2 + 0x20u;
            m.WriteU32((uint)(c.SP + 0x18u), c.V0);
            c.V0 = c.A2 + 0x2cu;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 0x2108u;
            m.WriteU32((uint)(c.SP + 0x1cu), c.V0);
            c.RA = 0x801c8d2cu;
            SoTN_main.RotTransPers4(c, _m);
            // Restores RA, S1 and S0 and pops the 0x80-byte frame.
            c.RA = m.ReadU32((uint)(c.SP + 0x78u));
            c.S1 = m.ReadU32((uint)(c.SP + 0x74u));
            c.S0 = m.ReadU32((uint)(c.SP + 0x70u));
            c.SP = c.SP + 0x80u;
        }
        /// <summary>
        /// Per-frame update for the entity in A0, kept in S1 across every call. The halfword at
        /// +0x2c indexes a nine-entry table of code addresses at 0x801B5D94. Some steps change
        /// +0x2c directly (to 3 or 4); others call func_801BB37C with a small number in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8D44(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory _m)
        {
            var m = (global::ZalriVel.Runtime.Memory.PSMemory)_m;
            c.SP = c.SP - 0x30u;
            m.WriteU32((uint)(c.SP + 0x14u), c.S1);
            c.S1 = c.A0;
            m.WriteU32((uint)(c.SP + 0x28u), c.RA);
            m.WriteU32((uint)(c.SP + 0x24u), c.S5);
            m.WriteU32((uint)(c.SP + 0x20u), c.S4);
            m.WriteU32((uint)(c.SP + 0x1cu), c.S3);
            m.WriteU32((uint)(c.SP + 0x18u), c.S2);
            m.WriteU32((uint)(c.SP + 0x10u), c.S0);
            // When bit 0x100 of the flags word at +0x34 is set, func_801BB37C(8) runs before the
            // step dispatch.
            c.V0 = m.ReadU32((uint)(c.S1 + 0x34u));
            c.V0 = c.V0 & 0x100u;
            if (c.V0 != 0)
            {
                c.A0 = 0x8u;
                c.RA = 0x801c8d84u;
                func_801BB37C(c, _m);
            }

            c.V1 = m.ReadU16((uint)(c.S1 + 0x2cu));
            // The comparison is unsigned, so any index of 9 or more skips the table and returns
            // with no work.
            c.V0 = (uint) (c.V1 < 0x9 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801b0000u;
                c.At = c.At + c.V0;
                // Each table entry is a code address. The switch turns the known addresses into
                // labels, and any other address is passed to Dispatcher.Call.
                c.V0 = m.ReadU32((uint)(c.At + 0x5d94u));

                switch (c.V0)
                {
                    case 0x801c8db0:
                        goto L0;
                    case 0x801c8e84:
                        goto L1;
                    case 0x801c8eac:
                        goto L2;
                    case 0x801c8ef4:
                        goto L3;
                    case 0x801c8f5c:
                        goto L4;
                    case 0x801c8fd4:
                        goto L6;
                    case 0x801c9018:
                        goto L7;
                    case 0x801c9114:
                        goto L10;
                    case 0x801c9204:
                        goto L13;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
                // Init step: initializes the entity from 0x80180B58 and sets byte +0x81 to 0x50.
                // It then calls the function whose address is stored at 0x8003C7B8, with A0=4 and
                // A1=1.
                L0:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xb58u;
                c.RA = 0x801c8dc0u;
                RNO0_InitializeEntity(c, _m);
                c.A0 = 0x4u;
                c.V0 = 0x50u;
                m.WriteU8((uint)(c.S1 + 0x81u), (byte)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = m.ReadU32((uint)(c.V0 - 0x3848u));
                c.A1 = 0x1u;
                c.RA = 0x801c8de0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // The result is sign-extended from 16 bits. A value of -1 means nothing was
                // obtained, and the entity is destroyed at L12.
                c.A1 = (uint) ((int)c.V0 >> 16);
                c.V0 = 0xffffffffu;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    goto L12;
                }

                // Computes A1*0x34 with shifts and adds: 2A1, then 3A1, then 12A1, then 13A1, then
                // 52A1. For example, index 2 gives 0x68, so S0 = 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fecu;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.V0 = m.ReadU32((uint)(c.S1 + 0x34u));
                c.V1 = 0x800000u;
                // Keeps the index at +0x64 and the primitive address at +0x7c, and sets bit
                // 0x800000 in +0x34. func_801C8B14 later reads that +0x7c through its own pointer.
                m.WriteU32((uint)(c.S1 + 0x64u), c.A1);
                m.WriteU32((uint)(c.S1 + 0x7cu), c.S0);
                c.V0 = c.V0 | c.V1;
                m.WriteU32((uint)(c.S1 + 0x34u), c.V0);
                c.RA = 0x801c8e30u;
                RNO0_UnkPolyFunc2(c, _m);
                c.V0 = 0x12u;
                m.WriteU16((uint)(c.S0 + 0x1au), (ushort)c.V0);
                c.V0 = 0x216u;
                m.WriteU16((uint)(c.S0 + 0xeu), (ushort)c.V0);
                c.V0 = 0xc0u;
                m.WriteU8((uint)(c.S0 + 0x24u), (byte)c.V0);
                m.WriteU8((uint)(c.S0 + 0xcu), (byte)c.V0);
                c.V0 = 0xffu;
                m.WriteU8((uint)(c.S0 + 0x30u), (byte)c.V0);
                m.WriteU8((uint)(c.S0 + 0x18u), (byte)c.V0);
                c.V0 = 0x40u;
                m.WriteU8((uint)(c.S0 + 0x19u), (byte)0x0u);
                m.WriteU8((uint)(c.S0 + 0xdu), (byte)0x0u);
                m.WriteU8((uint)(c.S0 + 0x31u), (byte)c.V0);
                m.WriteU8((uint)(c.S0 + 0x25u), (byte)c.V0);
                // The primitive's halfword +0x26 is set to the entity's +0x24 plus 1.
                c.V0 = m.ReadU16((uint)(c.S1 + 0x24u));
                c.V1 = 0x8u;
                m.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                m.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
                goto L13;
                // Waits until RNO0_UnkCollisionFunc3 with data 0x80181F9C returns nonzero, then
                // calls func_801BB37C(2).
                L1:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1f9cu;
                c.RA = 0x801c8e94u;
                RNO0_UnkCollisionFunc3(c, _m);
                if (c.V0 == 0u)
                {
                    goto L13;
                }

                c.A0 = 0x2u;
                c.RA = 0x801c8ea4u;
                func_801BB37C(c, _m);
                goto L13;
                L2:
                c.RA = 0x801c8eb4u;
                // The facing flag at +0x14 is set to the inverse of bit 0 of RNO0_GetSideToPlayer.
                RNO0_GetSideToPlayer(c, _m);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 ^ 0x1u;
                m.WriteU16((uint)(c.S1 + 0x14u), (ushort)c.V0);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1fecu;
                c.A1 = c.S1;
                c.RA = 0x801c8ed0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ba86cu);
                c.RA = 0x801c8ed8u;
                RNO0_GetDistanceToPlayerX(c, _m);
                // The signed comparison means any horizontal distance below 0x70 calls
                // func_801BB37C(4).
                c.V0 = (uint) ((int)c.V0 < 0x70 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L13;
                }

                c.A0 = 0x4u;
                c.RA = 0x801c8eecu;
                func_801BB37C(c, _m);
                goto L13;
                L3:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1fb4u;
                c.A1 = c.S1;
                c.RA = 0x801c8f04u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ba86cu);
                // Faces the player again only when the call to 0x801BA86C returns 0.
                if (c.V0 == 0u)
                {
                    c.RA = 0x801c8f14u;
                    RNO0_GetSideToPlayer(c, _m);
                    c.V0 = c.V0 & 0x1u;
                    c.V0 = c.V0 ^ 0x1u;
                    m.WriteU16((uint)(c.S1 + 0x14u), (ushort)c.V0);
                }

                c.V0 = m.ReadU8((uint)(c.S1 + 0x14u));
                // Byte +0x80 copies the facing. Word +8 becomes 0x8000 when +0x80 is nonzero and
                // -0x8000 when it is zero.
                m.WriteU8((uint)(c.S1 + 0x80u), (byte)c.V0);
                c.V0 = m.ReadU8((uint)(c.S1 + 0x80u));
                if (c.V0 != 0u)
                {
                    c.V0 = 0x8000u;
                }
                else
                {
                    c.V0 = 0x8000u;
                    c.V0 = 0xffff8000u;
                }

                m.WriteU32((uint)(c.S1 + 0x8u), c.V0);
                c.RA = 0x801c8f48u;
                RNO0_GetDistanceToPlayerX(c, _m);
                // At distances below 0x4c the step index +0x2c is set to 4. In either case
                // func_801C8A74 runs at L5.
                c.V0 = (uint) ((int)c.V0 < 0x4c ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x4u;
                    goto L5;
                }

                c.V0 = 0x4u;
                m.WriteU16((uint)(c.S1 + 0x2cu), (ushort)c.V0);
                goto L5;
                L4:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1fc4u;
                c.A1 = c.S1;
                c.RA = 0x801c8f6cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ba86cu);
                if (c.V0 == 0u)
                {
                    c.RA = 0x801c8f7cu;
                    RNO0_GetSideToPlayer(c, _m);
                    c.V0 = c.V0 & 0x1u;
                    c.V0 = c.V0 ^ 0x1u;
                    m.WriteU16((uint)(c.S1 + 0x14u), (ushort)c.V0);
                }

                c.V0 = m.ReadU8((uint)(c.S1 + 0x14u));
                // Same pattern as the previous step, but +0x80 holds the inverted facing, so +8
                // gets the opposite sign for the same facing.
                c.V0 = c.V0 ^ 0x1u;
                m.WriteU8((uint)(c.S1 + 0x80u), (byte)c.V0);
                c.V0 = m.ReadU8((uint)(c.S1 + 0x80u));
                if (c.V0 != 0u)
                {
                    c.V0 = 0x8000u;
                }
                else
                {
                    c.V0 = 0x8000u;
                    c.V0 = 0xffff8000u;
                }

                m.WriteU32((uint)(c.S1 + 0x8u), c.V0);
                c.RA = 0x801c8fb4u;
                RNO0_GetDistanceToPlayerX(c, _m);
                // This step switches +0x2c to 3 only at distances of 0x5d or more. Combined with
                // the 0x4c threshold above, distances from 0x4c to 0x5c keep whichever of the two
                // steps is current.
                c.V0 = (uint) ((int)c.V0 < 0x5d ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x3u;
                }
                else
                {
                    c.V0 = 0x3u;
                    m.WriteU16((uint)(c.S1 + 0x2cu), (ushort)c.V0);
                }

                L5:
                c.RA = 0x801c8fccu;
                func_801C8A74(c, _m);
                goto L13;
                L6:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1ff8u;
                c.A1 = c.S1;
                c.RA = 0x801c8fe4u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ba86cu);
                // When the call to 0x801BA86C returns 0, byte +0x88 is cleared before
                // func_801BB37C(7) runs.
                if (c.V0 == 0u)
                {
                    m.WriteU8((uint)(c.S1 + 0x88u), (byte)0x0u);
                    c.A0 = 0x7u;
                    c.RA = 0x801c8ff8u;
                    func_801BB37C(c, _m);
                }

                c.V1 = m.ReadU32((uint)(c.S1 + 0x50u));
                c.V0 = 0x2u;
                // Sound 0x614 plays only on calls where word +0x50 equals 2.
                if (c.V1 != c.V0)
                {
                    goto L13;
                }

                c.A0 = 0x614u;
                c.RA = 0x801c9010u;
                RNO0_PlaySfxPositional(c, _m);
                goto L13;
                L7:
                c.V1 = m.ReadU16((uint)(c.S1 + 0x2eu));
                if (c.V1 == 0u)
                {
                    c.V0 = 0x1u;
                }
                else
                {
                    c.V0 = 0x1u;
                    if (c.V1 != c.V0)
                    {
                        goto L9;
                    }

                    goto L8;
                }

                // The child is created in the slot at S1+0xbc, so +0xbe of this entity is that
                // child's +2 field. Its +2 is shifted 10 up or down with the facing, its +6 drops
                // by 4, and it copies the facing.
                c.S0 = c.S1 + 0xbcu;
                c.A0 = 0x2fu;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801c904cu;
                RNO0_CreateEntityFromEntity(c, _m);
                c.V0 = m.ReadU16((uint)(c.S1 + 0x14u));
                if (c.V0 != 0u)
                {
                    c.V0 = m.ReadU16((uint)(c.S1 + 0xbeu));
                    c.V0 = c.V0 + 0xau;
                }
                else
                {
                    c.V0 = m.ReadU16((uint)(c.S1 + 0xbeu));
                    c.V0 = c.V0 - 0xau;
                }

                m.WriteU16((uint)(c.S1 + 0xbeu), (ushort)c.V0);
                c.V0 = m.ReadU16((uint)(c.S0 + 0x6u));
                c.V0 = c.V0 - 0x4u;
                m.WriteU16((uint)(c.S0 + 0x6u), (ushort)c.V0);
                c.V0 = m.ReadU16((uint)(c.S1 + 0x14u));
                m.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.V0);
                c.V0 = m.ReadU16((uint)(c.S1 + 0x2eu));
                c.V0 = c.V0 + 0x1u;
                m.WriteU16((uint)(c.S1 + 0x2eu), (ushort)c.V0);
                goto L9;
                L8:
                c.A0 = m.ReadU32((uint)(c.S1 + 0x7cu));
                c.A1 = 0x5u;
                c.RA = 0x801c90b4u;
                RNO0_PrimDecreaseBrightness(c, _m);
                L9:
                c.RA = 0x801c90bcu;
                // Builds and projects the quad before the call below decides whether this step
                // continues.
                func_801C8B14(c, _m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x203cu;
                c.A1 = c.S1;
                c.RA = 0x801c90ccu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ba86cu);
                // A nonzero return keeps this step running. Zero sets the primitive's +0x32 to 8,
                // bumps the byte counter +0x82, and calls func_801BB37C(4).
                if (c.V0 != 0u)
                {
                    c.V0 = 0x8u;
                    goto L13;
                }

                c.V0 = 0x8u;
                c.S0 = m.ReadU32((uint)(c.S1 + 0x7cu));
                m.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
                c.V0 = m.ReadU8((uint)(c.S1 + 0x82u));
                c.V0 = c.V0 + 0x1u;
                m.WriteU8((uint)(c.S1 + 0x82u), (byte)c.V0);
                // The counter wraps at 256, and its low 3 bits pick a byte from the 8-entry table
                // at 0x801820E4 for +0x81. For example, a counter going from 7 to 8 gives 8&7=0,
                // the first entry.
                c.V0 = c.V0 & 0x7u;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU8((uint)(c.At + 0x20e4u));
                c.A0 = 0x4u;
                m.WriteU8((uint)(c.S1 + 0x81u), (byte)c.V0);
                c.RA = 0x801c910cu;
                func_801BB37C(c, _m);
                goto L13;
                L10:
                c.S2 = 0u;
                c.S5 = 0x80080000u;
                c.S5 = c.S5 - 0x27a8u;
                c.S4 = 0u;
                c.S3 = 0x80180000u;
                c.S3 = c.S3 + 0x20c4u;
                A:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780u;
                c.RA = 0x801c9138u;
                // RNO0_AllocEntity is called with the range 0x8007D858 to 0x8007D858+0x1780. A
                // zero result ends the loop early, but the sound at L11 and the self-destroy still
                // run.
                RNO0_AllocEntity(c, _m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 0x31u;
                    goto L11;
                }

                c.A0 = 0x31u;
                c.A1 = c.S0;
                c.RA = 0x801c914cu;
                RNO0_CreateEntityFromCurrentEntity(c, _m);
                c.V0 = m.ReadU16((uint)(c.S1 + 0x14u));
                // Each child stores its index at +0x30, copies the facing, and takes its byte
                // +0x83 from the table at 0x8018207C indexed by child number.
                m.WriteU16((uint)(c.S0 + 0x30u), (ushort)c.S2);
                m.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.S2;
                c.V0 = m.ReadU8((uint)(c.At + 0x207cu));
                m.WriteU8((uint)(c.S0 + 0x83u), (byte)c.V0);
                c.V0 = m.ReadU16((uint)(c.S1 + 0x14u));
                // The X offset from the table at S3 is subtracted when +0x14 is nonzero and added
                // otherwise, mirroring the spread with the facing.
                if (c.V0 != 0u)
                {
                    c.V0 = m.ReadU16((uint)(c.S0 + 0x2u));
                    c.V1 = m.ReadU16((uint)(c.S3 + 0x0u));
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = m.ReadU16((uint)(c.S0 + 0x2u));
                    c.V1 = m.ReadU16((uint)(c.S3 + 0x0u));
                    c.V0 = c.V0 + c.V1;
                }

                m.WriteU16((uint)(c.S0 + 0x2u), (ushort)c.V0);
                c.V0 = m.ReadU16((uint)(c.S0 + 0x6u));
                c.At = 0x80180000u;
                c.At = c.At + c.S4;
                c.V1 = m.ReadU16((uint)(c.At + 0x20d4u));
                c.S4 = c.S4 + 0x2u;
                c.V0 = c.V0 + c.V1;
                // The index times 4 selects words from 0x80182084 for child +8 and from 0x801820A4
                // for child +0xc.
                c.V1 = c.S2 << 2;
                m.WriteU16((uint)(c.S0 + 0x6u), (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = m.ReadU32((uint)(c.At + 0x2084u));
                m.WriteU32((uint)(c.S0 + 0x8u), c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = m.ReadU32((uint)(c.At + 0x20a4u));
                c.S2 = c.S2 + 0x1u;
                m.WriteU32((uint)(c.S0 + 0xcu), c.V0);
                // The loop runs while S2 stays below 6.
                c.V0 = (uint) ((int)c.S2 < 0x6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto B;
                }

                c.S3 = c.S3 + 0x2u;
                goto A;
                B:
                c.S3 = c.S3 + 0x2u;
                L11:
                c.A0 = 0x62au;
                c.RA = 0x801c91fcu;
                RNO0_PlaySfxPositional(c, _m);
                L12:
                c.A0 = c.S1;
                c.RA = 0x801c9204u;
                DestroyEntity_rno0(c, _m);
            }

            L13:
            c.RA = m.ReadU32((uint)(c.SP + 0x28u));
            c.S5 = m.ReadU32((uint)(c.SP + 0x24u));
            c.S4 = m.ReadU32((uint)(c.SP + 0x20u));
            c.S3 = m.ReadU32((uint)(c.SP + 0x1cu));
            c.S2 = m.ReadU32((uint)(c.SP + 0x18u));
            c.S1 = m.ReadU32((uint)(c.SP + 0x14u));
            c.S0 = m.ReadU32((uint)(c.SP + 0x10u));
            c.SP = c.SP + 0x30u;
        }
        /// <summary>
        /// Updates one entity passed in A0 (kept in S0). A zero +0x2c runs setup. Otherwise the
        /// byte timer +0x83 counts down, and +0x1e is stepped on each call until the timer expires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C922C(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory _m)
        {
            var m = (global::ZalriVel.Runtime.Memory.PSMemory)_m;
            c.SP = c.SP - 0x18u;
            m.WriteU32((uint)(c.SP + 0x10u), c.S0);
            c.S0 = c.A0;
            m.WriteU32((uint)(c.SP + 0x14u), c.RA);
            c.V0 = m.ReadU16((uint)(c.S0 + 0x2cu));
            if (c.V0 != 0u)
            {
                // The decrement is stored as a byte. If +0x83 is already 0 it wraps to 255, so the
                // timer runs 255 more calls instead of expiring.
                c.V0 = m.ReadU8((uint)(c.S0 + 0x83u));
                c.V0 = c.V0 - 0x1u;
                m.WriteU8((uint)(c.S0 + 0x83u), (byte)c.V0);
                c.V0 = c.V0 & 0xffu;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x2u;
                }
                else
                {
                    c.V0 = 0x2u;
                    // While the timer is running, +0x1e grows by a halfword from the table at
                    // 0x8018206C indexed by +0x30 (times 2). The calls to 0x801BAB20 and
                    // func_801BAAF0 follow in that order.
                    c.V0 = m.ReadU16((uint)(c.S0 + 0x30u));
                    c.V1 = m.ReadU16((uint)(c.S0 + 0x1eu));
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = m.ReadU16((uint)(c.At + 0x206cu));
                    c.V1 = c.V1 + c.V0;
                    m.WriteU16((uint)(c.S0 + 0x1eu), (ushort)c.V1);
                    c.RA = 0x801c9290u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801bab20u);
                    c.RA = 0x801c9298u;
                    func_801BAAF0(c, _m);
                    goto L0;
                }

                // When the timer hits zero, +0x26 is set to 2 and +0x28 to 0x801BC9D0, and +0x30
                // is cleared. +0x2c is also cleared, so the next call runs the setup branch again
                // with +0x30 equal to 0.
                m.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
                c.V0 = 0x801c0000u;
                c.V0 = c.V0 - 0x3630u;
                m.WriteU32((uint)(c.S0 + 0x28u), c.V0);
                m.WriteU16((uint)(c.S0 + 0x30u), (ushort)0x0u);
                m.WriteU16((uint)(c.S0 + 0x2cu), (ushort)0x0u);
            }
            else
            {
                // Setup initializes the entity from 0x80180B58, ORs 0xC0202000 into flags +0x34,
                // sets byte +0x19 to 4 and clears +0x3c.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xb58u;
                c.RA = 0x801c92ccu;
                RNO0_InitializeEntity(c, _m);
                c.A0 = 0xc0200000u;
                c.A0 = c.A0 | 0x2000u;
                c.V0 = m.ReadU32((uint)(c.S0 + 0x34u));
                c.V1 = 0x4u;
                m.WriteU8((uint)(c.S0 + 0x19u), (byte)c.V1);
                c.V1 = m.ReadU16((uint)(c.S0 + 0x14u));
                c.V0 = c.V0 | c.A0;
                m.WriteU32((uint)(c.S0 + 0x34u), c.V0);
                c.V0 = m.ReadU16((uint)(c.S0 + 0x30u));
                m.WriteU16((uint)(c.S0 + 0x3cu), (ushort)0x0u);
                // +0x56 is set to +0x30 plus 0x1d, so an index of 3 gives 0x20.
                c.V0 = c.V0 + 0x1du;
                if (c.V1 == 0u)
                {
                    m.WriteU16((uint)(c.S0 + 0x56u), (ushort)c.V0);
                }
                else
                {
                    m.WriteU16((uint)(c.S0 + 0x56u), (ushort)c.V0);
                    c.V0 = m.ReadU32((uint)(c.S0 + 0x8u));
                    // When facing +0x14 is nonzero, +8 is negated (two's complement, 0 minus the
                    // value), flipping its sign.
                    c.V0 = 0x0u - c.V0;
                    m.WriteU32((uint)(c.S0 + 0x8u), c.V0);
                }
            }
            L0:
            c.RA = m.ReadU32((uint)(c.SP + 0x14u));
            c.S0 = m.ReadU32((uint)(c.SP + 0x10u));
            c.SP = c.SP + 0x18u;
        }
    }
}
