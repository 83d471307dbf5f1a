using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using MemT = ZalriVel.Runtime.Memory.IMemory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Copies one 8-byte entry of the table at 0x800ACE48 (A0 is the index). Halfword +0 goes
        /// to 0x800A37D8 and 0x8006EBE0, and halfword +4 goes to 0x800A37DA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801092E8(CpuContext _c, MemT _m)
        {
            var c = _c;
            var m = (PSMemory)_m;
            c.V1 = 0x800B0000u;
            c.V1 -= 0x31B8u;
            // Entries are 8 bytes wide. For example, index 2 gives offset 16, so the entry is at
            // 0x800ACE58.
            c.A0 <<= 3;
            c.A1 = c.A0 + c.V1;
            c.V0 = m.ReadU16(c.A1 + 0);
            c.V1 = c.V1 + c.A0;
            c.At = 0x800A0000u;
            m.WriteU16(c.At + 0x37D8u, (ushort)(c.V0));
            c.V0 = m.ReadU16(c.V1 + 0x4);
            c.At = 0x800A0000u;
            m.WriteU16(c.At + 0x37DAu, (ushort)(c.V0));
            c.V0 = m.ReadU16(c.A1 + 0);
            c.At = 0x80070000u;
            m.WriteU16(c.At - 0x1420u, (ushort)(c.V0));
        }

        /// <summary>
        /// Clears 0x80072F86, then handles two pending requests. It also always clears the byte at
        /// 0x800733F0 on exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80109328(CpuContext _c, MemT _m)
        {
            var c = _c;
            var m = (PSMemory)_m;
            c.SP -= 0x18u;
            c.A0 = 0x80070000u;
            c.A0 += 0x33F6u;
            m.WriteU32(c.SP + 0x10, c.RA);
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x2F86u, (ushort)(0));
            c.V1 = (uint)(short)m.ReadU16(c.A0 + 0);
            c.V0 = 0x800u;
            // Acts only when the signed halfword at 0x800733F6 is exactly 0x800 and 0x80073404
            // holds 8. Otherwise nothing under this branch is written.
            if (c.V1 != c.V0) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                c.V1 = 0x80070000u;
                c.V1 = m.ReadU16(c.V1 + 0x3404u);
                if (c.V1 != c.V0) {
                    c.V1 = 0x9Du;
                } else {
                    c.V1 = 0x9Du;
                    m.WriteU16(c.A0 + 0, (ushort)(0));
                    c.V0 = 0x80070000u;
                    c.V0 = m.ReadU16(c.V0 + 0x33ECu);
                    c.At = 0x80070000u;
                    m.WriteU16(c.At + 0x342Eu, (ushort)(c.V1));
                    // (x + 1) & 1 flips 0 and 1. Any other stored value collapses to the inverse
                    // of its low bit.
                    c.V0 = c.V0 + 1u;
                    c.V0 = c.V0 & 1u;
                    c.At = 0x80070000u;
                    m.WriteU16(c.At + 0x33ECu, (ushort)(c.V0));
                }
            }
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2F16u;
            c.V0 = (uint)(short)m.ReadU16(c.V1 + 0);
            // The flag is cleared before the copy runs, so one request is served once.
            if (c.V0 != 0u) {
                m.WriteU16(c.V1 + 0, (ushort)(0));
                c.A0 = 0u;
                c.RA = 0x801093ACu;
                func_801092E8(c, _m);
            }
            c.At = 0x80070000u;
            m.WriteU8(c.At + 0x33F0u, (byte)(0));
            c.RA = m.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Drives two nodes of the primitive list whose index AluInit stores at 0x800734F8. The
        /// state halfword at 0x80072F8A selects the work, and values other than 0 and 1 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801093C4(CpuContext _c, MemT _m)
        {
            var c = _c;
            var m = (PSMemory)_m;
            c.SP -= 0x88;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 + 0x34F8u);
            c.A0 = 5;
            m.WriteU32(c.SP + 0x80, c.RA);
            m.WriteU32(c.SP + 0x7C, c.S3);
            m.WriteU32(c.SP + 0x78, c.S2);
            m.WriteU32(c.SP + 0x74, c.S1);
            m.WriteU32(c.SP + 0x70, c.S0);
            // Computes index * 52, the entry stride. For example, index 10 gives 520 bytes past
            // 0x80086FEC.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000u;
            c.V0 += 0x6FECu;
            c.S0 = c.V1 + c.V0;
            // A0 counts 5 down to 0, so six links are followed from the head.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = m.ReadU32(c.S0 + 0);
                c.A0 -= 1;
            } while ((int)c.A0 >= 0);
            c.S1 = 0x80070000u;
            c.S1 += 0x2F8Au;
            c.V1 = m.ReadU16(c.S1);
            // State 0 sets up this node and the next one. The state only becomes 1 once both calls
            // have been made and the next link is nonzero.
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = c.S0;
                c.RA = 0x80109448u;
                func_800EDB08(c, _m);
                if (c.V0 == 0u) {
                    c.S3 = 7;
                } else {
                    c.S3 = 7;
                    c.S2 = 8;
                    m.WriteU8(c.S0 + 7, (byte)(c.S3));
                    m.WriteU16(c.S0 + 0x32, (ushort)(c.S2));
                    c.S0 = m.ReadU32(c.S0 + 0);
                    c.A0 = c.S0;
                    c.RA = 0x80109468u;
                    func_800EDB08(c, _m);
                    if (c.S0 != 0u) {
                        m.WriteU8(c.S0 + 7, (byte)(c.S3));
                        m.WriteU16(c.S0 + 0x32, (ushort)(c.S2));
                        c.V0 = m.ReadU16(c.S1);
                        c.V0 = c.V0 + 1u;
                        m.WriteU16(c.S1, (ushort)(c.V0));
                    }
                }
            } else {
                c.V0 = 1u;
                c.A3 = c.SP + 0x10u;
                // State 1 builds a draw environment on the stack and applies it. It does not
                // change the state.
                if (c.V1 == c.V0) {
                    c.V0 = 0x80070000u;
                    c.V0 = m.ReadU32(c.V0 - 0x3C84u);
                    c.A2 = c.V0 + 0x4u;
                    c.T0 = c.V0 + 0x54u;
                    // Five 16-byte passes plus the 12-byte tail copy 0x5C bytes, from +4 of the
                    // block at the pointer in 0x8006C37C to SP+0x10.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = m.ReadU32(c.A2 + 0);
                        c.V1 = m.ReadU32(c.A2 + 0x4);
                        c.A0 = m.ReadU32(c.A2 + 0x8);
                        c.A1 = m.ReadU32(c.A2 + 0xC);
                        m.WriteU32(c.A3 + 0, c.V0);
                        m.WriteU32(c.A3 + 0x4, c.V1);
                        m.WriteU32(c.A3 + 0x8, c.A0);
                        m.WriteU32(c.A3 + 0xC, c.A1);
                        c.A2 = c.A2 + 0x10;
                        if (c.A2 == c.T0) break;
                        c.A3 = c.A3 + 0x10;
                    }
                    c.A3 = c.A3 + 0x10;
                    c.V0 = m.ReadU32(c.A2 + 0);
                    c.V1 = m.ReadU32(c.A2 + 0x4);
                    c.A0 = m.ReadU32(c.A2 + 0x8);
                    m.WriteU32(c.A3 + 0, c.V0);
                    m.WriteU32(c.A3 + 0x4, c.V1);
                    m.WriteU32(c.A3 + 0x8, c.A0);
                    c.V0 = 0x80070000u;
                    c.V0 = m.ReadU32(c.V0 + 0x2F2Cu);
                    c.V1 = 0x4000000u;
                    c.V0 = c.V0 & c.V1;
                    // Byte SP+0x28 becomes 1 only while bit 0x4000000 of 0x80072F2C is set.
                    if (c.V0 == 0u) {
                        m.WriteU8(c.SP + 0x28, (byte)(0));
                    } else {
                        m.WriteU8(c.SP + 0x28, (byte)(0));
                        c.V0 = 1u;
                        m.WriteU8(c.SP + 0x28, (byte)(c.V0));
                    }
                    c.V0 = 0x200u;
                    m.WriteU8(c.SP + 0x2B, (byte)(0));
                    m.WriteU8(c.SP + 0x2A, (byte)(0));
                    m.WriteU8(c.SP + 0x29, (byte)(0));
                    // Following the libgpu DRAWENV layout, this sets the draw offset to (0x200,
                    // 0x1C0) and clears the three colour bytes after isbg. These writes replace
                    // the values copied from the block.
                    m.WriteU16(c.SP + 0x18, (ushort)(c.V0));
                    c.A1 = 0x800B0000u;
                    c.A1 -= 0x31A0u;
                    // The unaligned left/right pairs copy 8 bytes from 0x800ACE60 over the first 8
                    // bytes of the buffer, which is the clip rectangle.
                    c.V0 = m.ReadWordLeft(c.V0, c.A1 + 0x3);
                    c.V0 = m.ReadWordRight(c.V0, c.A1 + 0x0);
                    c.V1 = m.ReadWordLeft(c.V1, c.A1 + 0x7);
                    c.V1 = m.ReadWordRight(c.V1, c.A1 + 0x4);
                    m.WriteWordLeft(c.SP + 0x13, c.V0);
                    m.WriteWordRight(c.SP + 0x10, c.V0);
                    m.WriteWordLeft(c.SP + 0x17, c.V1);
                    m.WriteWordRight(c.SP + 0x14, c.V1);
                    c.V0 = 0x1C0u;
                    m.WriteU16(c.SP + 0x1A, (ushort)(c.V0));
                    c.A0 = m.ReadU32(c.S0 + 0x10);
                    c.A1 = c.SP + 0x10;
                    c.RA = 0x80109554u;
                    SoTN_main.SetDrawEnv(c, _m);
                    c.V0 = 0x190u;
                    m.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                    m.WriteU16(c.S0 + 0x32, (ushort)(0));
                    c.S0 = m.ReadU32(c.S0 + 0);
                    c.V0 = 0x1B0u;
                    m.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x800u;
                    m.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                }
            }
            c.RA = m.ReadU32(c.SP + 0x80);
            c.S3 = m.ReadU32(c.SP + 0x7C);
            c.S2 = m.ReadU32(c.SP + 0x78);
            c.S1 = m.ReadU32(c.SP + 0x74);
            c.S0 = m.ReadU32(c.SP + 0x70);
            c.SP += 0x88;
        }

#if false // Left out of the build (see README): needs func_8010FAF4_dra, which nothing defines
        /// <summary>
        /// Resets the player entity at 0x800733D8 and related globals, three companion entities, an
        /// 8-primitive list, and the star offsets. It then spawns equipment-driven effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AluInit(CpuContext _c, MemT _m)
        {
            var c = _c;
            var m = (PSMemory)_m;
            c.SP -= 0x30u;
            m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = 0x80070000u;
            c.S0 += 0x33D8u;
            m.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = 0x80070000u;
            c.S1 += 0x2F8Au;
            m.WriteU32(c.SP + 0x28, c.RA);
            m.WriteU32(c.SP + 0x24, c.S5);
            m.WriteU32(c.SP + 0x20, c.S4);
            m.WriteU32(c.SP + 0x1C, c.S3);
            m.WriteU32(c.SP + 0x18, c.S2);
            m.WriteU16(c.S1 + 0, (ushort)(0));
            c.At = 0x80070000u;
            // 0x8006C3B8 holds the entity pointer that the factory calls below read as their
            // source.
            m.WriteU32(c.At - 0x3C48u, c.S0);
            c.A0 = c.S0;
            c.RA = 0x801095D8u;
            DestroyEntity_dra(c, _m);
            c.A0 = 0xF4u;
            c.S1 -= 0x3BAu;
            // The same 0x200000 goes to the entity's first two words (0x800733D8 and 0x800733DC).
            c.V0 = 0x200000u;
            m.WriteU32(c.S0 + 0, c.V0);
            c.V1 = 0x80090000u;
            c.V1 = m.ReadU16(c.V1 + 0x7408u);
            c.S2 = 0u;
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x33DCu, (uint)(c.V0));
            c.V0 = 1u;
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x342Cu, (ushort)(c.V0));
            c.V0 = 0x8100u;
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x33EEu, (ushort)(c.V0));
            c.V0 = 0x100u;
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x33ECu, (ushort)(0));
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x33F2u, (ushort)(c.V0));
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x33F4u, (ushort)(c.V0));
            c.At = 0x80070000u;
            m.WriteU16(c.At + 0x33FCu, (ushort)(c.V1));
            // Clears 244 (0xF4) words from 0x80072BD0, ending at 0x80072F9C. This includes the
            // state halfword at 0x80072F8A zeroed above.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                m.WriteU32(c.S1 + 0, (uint)(0));
                c.S2 = c.S2 + 1u;
                c.V0 = (uint)((int)c.S2 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 4u;
            }
            c.S1 = c.S1 + 4u;
            c.V1 = 0u;
            // Clears 16 pairs of halfwords at 0x80138FC0..0x80138FFE.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x80140000u;
                c.At = c.At + c.V1;
                m.WriteU16(c.At - 0x7040u, (ushort)(0));
                c.At = 0x80140000u;
                c.At = c.At + c.V1;
                m.WriteU16(c.At - 0x703Eu, (ushort)(0));
                c.V1 = c.V1 + 4u;
                c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V0 = 1u;
            }
            c.V0 = 1u;
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x2F24u, c.V0);
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x2F20u, c.V0);
            c.A0 = 0u;
            c.RA = 0x80109690u;
            func_8010E570_dra(c, _m);
            c.S1 = 0x80070000u;
            c.S1 += 0x3494u;
            c.S2 = 0u;
            c.S5 = 1;
            c.S4 = 0x8100u;
            c.S3 = 0x8020000u;
            c.S0 = c.S1 + 0x34u;
            // Three companion entities of 0xBC bytes each, starting at 0x80073494. S0 points 0x34
            // into the current one.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 0x801096B4u;
                DestroyEntity_dra(c, _m);
                c.V0 = c.S2 + 1u;
                c.S2 = c.V0;
                // S2 is bumped before these writes, so the companions get ids 1, 2 and 3 at +0x5A.
                m.WriteU16(c.S0 + 0x20, (ushort)(c.S5));
                m.WriteU16(c.S0 + 0x26, (ushort)(c.S2));
                m.WriteU16(c.S0 - 0x1E, (ushort)(c.S4));
                m.WriteU32(c.S0 + 0, c.S3);
                c.S0 = c.S0 + 0xBC;
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 0xBCu;
            }
            c.S1 = c.S1 + 0xBCu;
            c.A0 = 1u;
            c.A1 = 8u;
            c.RA = 0x801096E8u;
            AllocPrimitives(c, _m);
            // The same index * 52 stride as in func_801093C4 locates the list head.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.A0 = 0x80080000u;
            c.A0 += 0x6FECu;
            c.A0 = c.V1 + c.A0;
            c.S2 = 0u;
            c.A1 = 0x10Au;
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x34F8u, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 + 0x34C8u);
            c.V1 = 0x800000u;
            // 0x800734C8 is +0x34 of the first companion, so its 0x8020000 just written becomes
            // 0x8820000.
            c.V0 = c.V0 | c.V1;
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x34C8u, (uint)(c.V0));
            c.S2 = c.S2 + 1u;
            // Runs six times. Nodes 0 to 5 get 0x10A at +0x32.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
                m.WriteU16(c.A0 + 0x32, (ushort)(c.A1));
                c.A0 = m.ReadU32(c.A0 + 0);
                if (c.V0 == 0) break;
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
            c.S2 = c.S2 - 1u;
            c.RA = 0x80109750u;
            // Its six-link walk lands on node 6, so nodes 6 and 7 get their own setup there.
            func_801093C4(c, _m);
            c.V1 = 0x80090000u;
            c.V1 = m.ReadU32(c.V1 + 0x7BB0u);
            c.V0 = 0x10u;
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x2F40u, c.V0);
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x2EFCu, c.V0);
            c.V0 = 0x80090000u;
            c.V0 = m.ReadU32(c.V0 + 0x7BB4u);
            c.A0 = 1u;
            c.At = 0x80070000u;
            m.WriteU32(c.At + 0x2EF4u, (uint)(0));
            c.At = 0x80130000u;
            m.WriteU32(c.At + 0x7FB8u, (uint)(0));
            c.At = 0x80130000u;
            m.WriteU32(c.At + 0x7FBCu, (uint)(c.A0));
            // 0x80137FB4 starts as 1 only when the words at 0x80097BB0 and 0x80097BB4 match.
            // func_80109990 keeps it in step later.
            if (c.V1 != c.V0) {
                c.At = 0x80130000u;
                m.WriteU32(c.At + 0x7FB4u, (uint)(0));
            } else {
                c.At = 0x80130000u;
                m.WriteU32(c.At + 0x7FB4u, (uint)(c.A0));
            }
            c.At = 0x80090000u;
            m.WriteU8(c.At + 0x7D37u, (byte)(0));
            c.A0 = 0x16u;
            c.RA = 0x801097C0u;
            func_800EA5E4(c, _m);
            c.A0 = 0u;
            c.RA = 0x801097C8u;
            func_801092E8(c, _m);
            c.S2 = 0u;
            c.S3 = 0x80140000u;
            c.S3 -= 0x6908u;
            // Fills 32 X offsets at 0x801396F8 and 32 Y offsets right after them at 0x80139778.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x801097DCu;
                SoTN_main.rand(c, _m);
                // The angle is 0x100..0x4FF and the radius is 0x100..0x1FF. With libgte's
                // 4096-per-turn angles, that spans about 22.5° to 112.4°.
                c.S0 = c.V0 & 0x3FFu;
                c.S0 = c.S0 + 0x100u;
                c.RA = 0x801097E8u;
                SoTN_main.rand(c, _m);
                c.A0 = c.S0;
                c.S1 = c.V0 & 0xFFu;
                c.S1 = c.S1 + 0x100u;
                c.RA = 0x801097F8u;
                SoTN_main.rcos(c, _m);
                c.V0 = c.V0 << 4;
                // X = (rcos << 4) * r >> 8. For example, rcos 4096 and r 0x100 give 65536.
                long mul_2232 = ((long)(int)c.V0) * ((long)(int)c.S1);
                c.LO = (uint)mul_2232; c.HI = (uint)(mul_2232 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                m.WriteU32(c.S3 + 0, c.V0);
                c.RA = 0x80109814u;
                SoTN_main.rsin(c, _m);
                c.V0 = c.V0 << 4;
                long mul_2248 = ((long)(int)c.V0) * ((long)(int)c.S1);
                c.LO = (uint)mul_2248; c.HI = (uint)(mul_2248 >> 32);
                c.V1 = c.S2 << 2;
                c.S2 = c.S2 + 1u;
                c.V0 = c.LO;
                // Y uses >> 7 and is negated, so it is twice X's scale with the sign flipped. For
                // example, rsin 4096 and r 0x100 give -131072.
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V0 = 0u - c.V0;
                c.At = 0x80140000u;
                c.At = c.At + c.V1;
                m.WriteU32(c.At - 0x6888u, c.V0);
                c.V0 = (uint)((int)c.S2 < 32 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S3 = c.S3 + 4u;
            }
            c.S3 = c.S3 + 4u;
            c.RA = 0x80109850u;
            func_80111928(c, _m);
            c.V1 = 0x80090000u;
            c.V1 = m.ReadU32(c.V1 + 0x7C98u);
            c.V0 = 6u;
            // The value at 0x80097C98 picks a factory id (0x10079, 0x30079 or 0x50079) and a
            // matching func_8010E42C argument. It is read again after the 6 case, so the 4 case
            // can also run.
            if (c.V1 != c.V0) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.A0 = 0x80070000u;
                c.A0 = m.ReadU32(c.A0 - 0x3C48u);
                c.A1 = 0x10000u;
                c.A1 = c.A1 | 0x79u;
                c.A2 = 0u;
                c.RA = 0x8010987Cu;
                CreateEntFactoryFromEntity_dra(c, _m);
                c.A0 = 1u;
                c.RA = 0x80109884u;
                func_8010E42C(c, _m);
                c.V1 = 0x80090000u;
                c.V1 = m.ReadU32(c.V1 + 0x7C98u);
                c.V0 = 4u;
            }
            if (c.V1 != c.V0) {
                c.A1 = 0x30000u;
            } else {
                c.A1 = 0x30000u;
                c.A0 = 0x80070000u;
                c.A0 = m.ReadU32(c.A0 - 0x3C48u);
                c.A1 = c.A1 | 0x79u;
                c.A2 = 0u;
                c.RA = 0x801098ACu;
                CreateEntFactoryFromEntity_dra(c, _m);
                c.A0 = 3u;
                c.RA = 0x801098B4u;
                func_8010E42C(c, _m);
            }
            c.V1 = 0x80090000u;
            c.V1 = m.ReadU32(c.V1 + 0x7C98u);
            c.V0 = 5u;
            if (c.V1 != c.V0) {
                c.A1 = 0x50000u;
            } else {
                c.A1 = 0x50000u;
                c.A0 = 0x80070000u;
                c.A0 = m.ReadU32(c.A0 - 0x3C48u);
                c.A1 = c.A1 | 0x79u;
                c.A2 = 0u;
                c.RA = 0x801098DCu;
                CreateEntFactoryFromEntity_dra(c, _m);
                c.A0 = 5u;
                c.RA = 0x801098E4u;
                func_8010E42C(c, _m);
            }
            c.V1 = 0x80180000u;
            c.V1 = m.ReadU32(c.V1 - 0x5FE8u);
            c.V0 = 0x80070000u;
            c.V0 = c.V0 + 0x33D8u;
            c.At = 0x80070000u;
            // Restores the source pointer to the player entity.
            m.WriteU32(c.At - 0x3C48u, c.V0);
            c.RA = 0x80109904u;
            // Calls the guest function whose address is at 0x8017A018. Only a return of 0x2D leads
            // on to the equipment check.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, _m, c.V1);
            c.V1 = 0x2Du;
            if (c.V0 != c.V1) {
                c.A0 = 0x19u;
            } else {
                c.A0 = 0x19u;
                c.A1 = 2u;
                c.RA = 0x80109918u;
                CheckEquipmentItemCount(c, _m);
                // Runs only when CheckEquipmentItemCount(0x19, 2) is nonzero. It sets bit
                // 0x1000000 of 0x80072F2C and finishes with func_80109328.
                if (c.V0 != 0) {
                    c.RA = 0x80109928u;
                    func_8010FAF4_dra(c, _m);
                    c.V1 = 0x80180000u;
                    c.V1 = m.ReadU32(c.V1 - 0x6000u);
                    c.RA = 0x8010993Cu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, _m, c.V1);
                    c.A0 = 1u;
                    c.A1 = 0xAu;
                    c.V0 = 0x80070000u;
                    c.V0 = c.V0 + 0x2F2Cu;
                    c.V1 = m.ReadU32(c.V0 + 0);
                    c.A2 = 0x1000000u;
                    c.V1 = c.V1 | c.A2;
                    m.WriteU32(c.V0 + 0, c.V1);
                    c.RA = 0x80109960u;
                    func_8010DFF0(c, _m);
                    c.RA = 0x80109968u;
                    func_80109328(c, _m);
                }
            }
            c.RA = m.ReadU32(c.SP + 0x28);
            c.S5 = m.ReadU32(c.SP + 0x24);
            c.S4 = m.ReadU32(c.SP + 0x20);
            c.S3 = m.ReadU32(c.SP + 0x1C);
            c.S2 = m.ReadU32(c.SP + 0x18);
            c.S1 = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP += 0x30;
        }
#endif

        /// <summary>
        /// Keeps 0x80137FB4 in step with whether 0x80097BB0 equals 0x80097BB4. It spawns factory 40
        /// and plays sound 0x67D once, on the change to equal, and only while bit 0x100000 of
        /// 0x80072F2C is clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80109990(CpuContext _c, MemT _m)
        {
            var c = _c;
            var m = (PSMemory)_m;
            c.V0 = 0x80130000u;
            c.V0 = m.ReadU32(c.V0 + 0x7FB4u);
            c.SP -= 0x18u;
            if (c.V0 != 0u) {
                m.WriteU32(c.SP + 0x10, c.RA);
                c.V1 = 0x80090000u;
                c.V1 = m.ReadU32(c.V1 + 0x7BB0u);
                c.V0 = 0x80090000u;
                c.V0 = m.ReadU32(c.V0 + 0x7BB4u);
                if (c.V1 != c.V0) {
                    c.At = 0x80130000u;
                    m.WriteU32(c.At + 0x7FB4u, (uint)(0));
                }
            } else {
                m.WriteU32(c.SP + 0x10, c.RA);
                c.V1 = 0x80090000u;
                c.V1 = m.ReadU32(c.V1 + 0x7BB0u);
                c.V0 = 0x80090000u;
                c.V0 = m.ReadU32(c.V0 + 0x7BB4u);
                if (c.V1 != c.V0) {
                    c.V1 = 0x100000u;
                } else {
                    c.V1 = 0x100000u;
                    c.V0 = 0x80070000u;
                    c.V0 = m.ReadU32(c.V0 + 0x2F2Cu);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) {
                        c.A1 = 40u;
                    } else {
                        c.A1 = 40u;
                        c.A0 = 0x80070000u;
                        c.A0 = m.ReadU32(c.A0 - 0x3C48u);
                        c.A2 = 0u;
                        c.RA = 0x801099E8u;
                        CreateEntFactoryFromEntity_dra(c, _m);
                        c.A0 = 0x67Du;
                        c.RA = 0x801099F0u;
                        PlaySfx(c, _m);
                        c.V0 = 0x80130000u;
                        c.V0 = m.ReadU32(c.V0 + 0x7FB4u);
                        c.V0 = c.V0 + 1u;
                        c.At = 0x80130000u;
                        m.WriteU32(c.At + 0x7FB4u, (uint)(c.V0));
                    }
                }
            }
            c.RA = m.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

#if false // Left out of the build (see README): needs CheckStageCollision_dra_Impl, which nothing defines
        /// <summary>
        /// Forwards unchanged to the implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckStageCollision_dra(CpuContext _c, MemT _m)
        {
            CheckStageCollision_dra_Impl(_c, _m);
        }
#endif
    }
}
