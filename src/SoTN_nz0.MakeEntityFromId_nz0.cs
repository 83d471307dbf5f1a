/*
 * Three entity routines that work on guest memory through a CpuContext register set. Each one
 * saves the registers it uses on the emulated stack at entry and restores them at exit.
 * MakeEntityFromId_nz0 resets a target slot, then fills it from a per-id table and from a source
 * entity. MakeExplosions_nz0 allocates up to six slots and seeds byte 0x84, byte 0x85 and halfword
 * 0x80 in each; EntityBigRedFireball_nz0 reads those same fields when halfword 44 is zero to
 * derive a velocity. It then moves and animates its entity on every call and destroys it when
 * AnimateEntity_nz0 returns zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// The arguments arrive in A0 (id), A1 (source entity) and A2 (target entity), and are moved
    /// into S0, S2 and S1 so they survive the DestroyEntity_nz0 call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_nz0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801C17A8u;
        // DestroyEntity_nz0 runs on the target first, so every field written below stays in place
        // whatever that call does to the slot.
        DestroyEntity_nz0(c, m);
        // The low 16 bits of the id are stored before S0 is masked, and the mask makes the table
        // index ignore any high bits; for example, id 3 reads the word at 0x80190A90 + 12 =
        // 0x80190A9C into offset 40.
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 &= 0xFFFFu;
        c.S0 <<= 2;
        c.At = 0x80190000u;
        c.At = (uint)(c.At + c.S0);
        c.V0 = mem.ReadU32(c.At + 0xA90u);
        mem.WriteU32(c.S1 + 40u, c.V0);
        // The halfwords at 2, 6, 0x5A, 0x24 and 0x54 are copied unchanged from the source to the
        // target.
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x5Au);
        mem.WriteU16(c.S1 + 0x5Au, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x24u);
        // 0xCD000000 | 0x2000 gives the fixed word 0xCD002000, which is stored at offset 0x34.
        c.V1 = 0xCD000000u;
        mem.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x54u);
        c.V1 |= 0x2000u;
        mem.WriteU32(c.S1 + 0x34u, c.V1);
        mem.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 0x16u);
        // When bit 15 of the source's halfword 0x16 is set, the target takes the source's halfword
        // 0x6A in its place; otherwise the value is copied as it is.
        c.V0 = c.V1 & 0x8000u;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 0x6Au);
            mem.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
        }
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>
    /// Two random values are drawn once, so all six entities share the same byte 0x84 (0 to 3) and
    /// the same halfword 0x80, which is (r &amp; 15) &lt;&lt; 8 minus 0x800 and ranges from -0x800
    /// to 0x700.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeExplosions_nz0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 48u;
        mem.WriteU32(c.SP + 40u, c.RA);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.RA = 0x801C186Cu;
        Random_nz0(c, m);
        c.S4 = c.V0 & 3u;
        c.RA = 0x801C1874u;
        Random_nz0(c, m);
        c.V0 &= 15u;
        c.V0 <<= 8;
        c.S3 = (uint)(c.V0 - 0x800u);
        c.S1 = 0u;
        // S2 is 0x8007D858 and A1 is S2 + 0x1780; the same pair goes to AllocEntity_nz0 on every
        // pass, because A0 is reloaded from S2 at the end of the loop.
        c.S2 = 0x80080000u;
        c.S2 = c.S2 - 0x27A8u;
        c.S5 = 6u;
        c.A0 = c.S2;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(c.S2 + 0x1780u);
            c.RA = 0x801C189Cu;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            // A zero result means no slot was given; that pass writes nothing but still counts
            // toward the six.
            if (c.S0 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = 0x80070000u;
                c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
                c.A2 = c.S0;
                c.RA = 0x801C18B8u;
                // The dispatched call gets A0 = 2, A1 = the word at 0x8006C3B8 and A2 = the new
                // entity, and it runs before the three fields are written.
                Dispatcher.Call(c, m, 0x801BBBC0u);
                // Byte 0x85 counts down 6, 5, 4, 3, 2, 1 as S1 goes from 0 to 5.
                c.V0 = (uint)c.S5 - c.S1;
                mem.WriteU8(c.S0 + 0x85u, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x80u, (ushort)c.S3);
                mem.WriteU8(c.S0 + 0x84u, (byte)c.S4);
            }
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(((int)c.S1 < (int)6u) ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 48u;
    }

    /// <summary>
    /// The entity arrives in A0. When halfword 44 is zero, this call initializes the slot and turns
    /// bytes 0x84 and 0x85 and halfword 0x80 into the values stored at offsets 0x8 and 0xC.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_nz0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80190000u;
            c.A0 = c.A0 + 0xBE0u;
            c.RA = 0x801C1934u;
            InitializeEntity_nz0(c, m);
            c.V1 = mem.ReadU8(c.S1 + 0x18u);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
            c.V0 = 0x81B6u;
            mem.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            c.V0 = 0x70u;
            mem.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
            c.V0 = 0xC0u;
            mem.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 0x19u);
            // Bits 0x30 and 0x0C are ORed into bytes 0x18 and 0x19, which keeps their other bits.
            c.V1 = (uint)(c.V1 | 0x30u);
            mem.WriteU8(c.S1 + 0x18u, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 0x84u);
            c.V0 = (uint)(c.V0 | 0xCu);
            mem.WriteU8(c.S1 + 0x19u, (byte)c.V0);
            c.V0 = 0x1u;
            // If byte 0x84 is 1 and byte 0x85 is 4 or more, 3 is taken from byte 0x85 (adding 0xFD
            // wraps within the byte) and 0x800 from halfword 0x80; for example, 6 becomes 3. Below
            // 4, nothing changes.
            if (c.V1 == c.V0)
            {
                c.V0 = 0x2u;
                c.V0 = mem.ReadU8(c.S1 + 0x85u);
                c.V0 = (uint)(((int)c.V0 < (int)4u) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x2AAA0000u;
                }
                else
                {
                    c.A0 = 0x2AAA0000u;
                    c.V0 = mem.ReadU8(c.S1 + 0x85u);
                    c.V1 = mem.ReadU16(c.S1 + 0x80u);
                    c.V0 = (uint)(c.V0 + 0xFDu);
                    c.V1 = (uint)(c.V1 - 0x800u);
                    mem.WriteU8(c.S1 + 0x85u, (byte)c.V0);
                    mem.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 0x2u;
                // If byte 0x84 is 2, halfword 0x80 grows by byte 0x85 times 192; for example, 5
                // adds 960. Any other value of byte 0x84 leaves both fields alone.
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x2AAA0000u;
                    c.V0 = mem.ReadU8(c.S1 + 0x85u);
                    c.V1 = c.V0 << 1;
                    c.V1 = (uint)(c.V1 + c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x80u);
                    c.V1 <<= 6;
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                }
                else
                {
                    c.A0 = 0x2AAA0000u;
                }
            }
            c.V0 = mem.ReadU8(c.S1 + 0x85u);
            // 0x2AAAAAAB is about 2^32/6, so HI holds V1/6, and the later shift by 2 gives V1/24.
            // Since V1 is byte 0x85 * 320, a value of 3 yields 960/24 = 40 in S0. Subtracting the
            // sign word rounds negative quotients toward zero, but V1 here is never negative.
            c.A0 = c.A0 | 0xAAABu;
            c.V1 = c.V0 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 <<= 6;
            {
                long prod = (long)((int)c.V1) * (long)((int)c.A0);
                c.LO = unchecked((uint)prod);
                c.HI = (uint)(prod >> 32);
            }
            c.V0 = mem.ReadU16(c.S1 + 0x80u);
            // The angle is kept to 12 bits and is also copied to halfword 0x1E.
            c.V0 = (uint)(c.V0 & 0xFFFu);
            mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x80u);
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 0x801C1A20u;
            // rsin and rcos take the signed angle in A0, and the V0 each leaves is multiplied by
            // S0; the sine product is stored at 0x8 and the negated cosine product at 0xC.
            SoTN_main.rsin(c, m);
            {
                long prod = (long)((int)c.S0) * (long)((int)c.V0);
                c.LO = unchecked((uint)prod);
                c.HI = (uint)(prod >> 32);
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.LO;
            mem.WriteU32(c.S1 + 0x8u, c.V0);
            c.RA = 0x801C1A34u;
            SoTN_main.rcos(c, m);
            {
                long prod = (long)((int)c.S0) * (long)((int)c.V0);
                c.LO = unchecked((uint)prod);
                c.HI = (uint)(prod >> 32);
            }
            c.V0 = c.LO;
            c.V0 = 0x0u - c.V0;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
        }
        // Once halfword 0x50 reaches 13, both 0x8 and 0xC drop to three quarters on each call.
        // Adding 3 before the arithmetic shift rounds negatives toward zero, so -101 becomes -25 *
        // 3 = -75.
        c.V0 = mem.ReadU16(c.S1 + 0x50u);
        c.V0 = (uint)(((c.V0 < 0xDu) ? 1 : 0));
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S1 + 0x8u);
            if ((int)c.V1 < 0)
            {
                c.V1 = (uint)(c.V1 + 3u);
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 0xCu);
            c.V0 = (uint)(c.V0 + c.V1);
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S1 + 0x8u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 0x8u, c.V0);
                c.A0 = (uint)(c.A0 + 3u);
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32(c.S1 + 0xCu, c.V0);
        }
        c.RA = 0x801C1AA0u;
        MoveEntity_nz0(c, m);
        c.A0 = 0x80190000u;
        c.A0 = c.A0 + 0x1DD0u;
        c.A1 = (uint)c.S1;
        c.RA = 0x801C1AB0u;
        AnimateEntity_nz0(c, m);
        // A zero from AnimateEntity_nz0 makes this call destroy the entity.
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            c.RA = 0x801C1AC0u;
            DestroyEntity_nz0(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
}
