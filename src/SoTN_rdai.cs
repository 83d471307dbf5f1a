using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai
{

    /// <summary>Address: 0x801AE704</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AE704(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u); // then ret
    }

    /// <summary>Address: 0x801B1380</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1380(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16((uint)(int)(c.S1 + 48u));
        c.A0 = mem.ReadU16((uint)(int)(c.S1 + 44u));
        // Entries are 20 bytes at 0x80180930: (p << 2 + p) << 2 = 20p. Example: params 3 gives
        // 0x8018096C. Params is not masked, so any 16-bit value indexes the table.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80180000u;
        c.V1 += 0x930u;
        if (c.A0 != 0)
        {
            c.S0 = c.V0 + c.V1;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 += 0x83Cu;
            c.RA = 0x801B13C8u;
            RDAI_InitializeEntity(c, m);
            c.V0 = mem.ReadU16((uint)(int)(c.S0));
            mem.WriteU16((uint)(int)(c.S1 + 84u), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(int)(c.S0 + 2u));
            mem.WriteU16((uint)(int)(c.S1 + 36u), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(int)(c.S0 + 4u));
            mem.WriteU16((uint)(int)(c.S1 + 90u), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(int)(c.S0 + 6u));
            mem.WriteU16((uint)(int)(c.S1 + 22u), (ushort)c.V0);
            c.V0 = mem.ReadU8((uint)(int)(c.S0 + 8u));
            mem.WriteU8((uint)(int)(c.S1 + 25u), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(int)(c.S0 + 10u));
            mem.WriteU8((uint)(int)(c.S1 + 24u), (byte)c.V0);
            // A zero word at entry +12 leaves +52 unchanged.
            c.V0 = mem.ReadU32((uint)(int)(c.S0 + 12u));
            if (c.V0 != 0)
            {
                mem.WriteU32((uint)(int)(c.S1 + 52u), c.V0);
            }
        }
        // Runs on every call, including the init call, with the animation pointer from entry +16
        // and the entity in A1.
        c.A0 = mem.ReadU32((uint)(int)(c.S0 + 16u));
        c.A1 = c.S1;
        c.RA = 0x801B1430u;
        RDAI_AnimateEntity(c, m);
        c.RA = mem.ReadU32((uint)(int)(c.SP + 24u));
        c.S1 = mem.ReadU32((uint)(int)(c.SP + 20u));
        c.S0 = mem.ReadU32((uint)(int)(c.SP + 16u));
        c.SP += 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityLockCamera(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = mem.ReadU16((uint)(int)(c.S0 + 48u));
        c.V0 = mem.ReadU16((uint)(int)(c.S0 + 44u));
        if (c.V0 == 0)
        {
            // +109 is cleared on every call once the step is nonzero, before any params test.
            mem.WriteU8((uint)(int)(c.S0 + 109u), (byte)0);
        }
        else
        {
            mem.WriteU8((uint)(int)(c.S0 + 109u), (byte)0);
            c.V1 = c.S1 & 0xFFFFu;
            // Params dispatch. Values below 4 go straight to the +68 test. Values 4 and 5 reach it
            // only while the word at 0x800730C0 is zero. Value 6 first tests bit 0x10 of the
            // halfword at 0x80097490. Values 7 and up go to the +68 test.
            c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    if (c.V1 != c.V0)
                    {
                        goto L__801805F8;
                    }
                    goto L__801805DC;
                }
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32((uint)(int)(c.V0 + 0x30C0u));
                if (c.V0 != 0)
                {
                    goto L__80180744;
                }
                goto L__801805F8;
            L__801805DC:
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU16((uint)(int)(c.V0 + 0x7490u));
                c.V0 = c.V0 & 0x10u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x500u;
                }
                else
                {
                    // Params 6 with the bit set clears 0x800730C0, stores 0x500 in 0x800730C8,
                    // increments the step and returns without the +68 test. The step is only
                    // compared with zero here, so the increment does not change the path on later
                    // calls.
                    c.V0 = 0x500u;
                    c.At = 0x80070000u;
                    mem.WriteU32((uint)(int)(c.At + 0x30C0u), 0);
                    c.At = 0x80070000u;
                    mem.WriteU32((uint)(int)(c.At + 0x30C8u), (uint)(int)c.V0);
                    c.V0 = mem.ReadU16((uint)(int)(c.S0 + 44u));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(int)(c.S0 + 44u), (ushort)c.V0);
                    goto L__80180744;
                }
            }
        L__801805F8:
            c.V0 = mem.ReadU16((uint)(int)(c.S0 + 68u));
            if (c.V0 == 0)
            {
                goto L__80180744;
            }
            c.RA = 0x801B1508u;
            Dispatcher.Call(c, m, 0x801B7DB4u);
            c.V1 = mem.ReadU16((uint)(int)(c.S0 + 124u));
            if (c.V1 != 0)
            {
                c.V0 = c.V0 & 2u;
                c.V1 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 1u;
                c.V1 = c.V0 << 2;
            }
            c.V0 = c.S1 << 3;
            // The row index is params*8 plus 0 or 4, so each params value owns two rows of four
            // halfwords in the table at 0x80180984. The 0x801B7DB4 result picks the row: bit 1
            // when +124 is set, bit 0 otherwise. Example: params 2 with the chosen bit set gives
            // index 20, which is address 0x801809AC.
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFFu;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x984u;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16((uint)(int)(c.V0));
            c.V0 = c.V0 + 2u;
            c.At = 0x80070000u;
            // The four halfwords of the chosen row are widened into the consecutive words
            // 0x800730C0 to 0x800730CC.
            mem.WriteU32((uint)(int)(c.At + 0x30C0u), c.V1);
            c.V1 = mem.ReadU16((uint)(int)(c.V0));
            c.V0 = c.V0 + 2u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)(int)(c.At + 0x30C4u), c.V1);
            c.V1 = mem.ReadU16((uint)(int)(c.V0));
            c.At = 0x80070000u;
            mem.WriteU32((uint)(int)(c.At + 0x30C8u), c.V1);
            c.V0 = mem.ReadU16((uint)(int)(c.V0 + 2u));
            c.At = 0x80070000u;
            mem.WriteU32((uint)(int)(c.At + 0x30CCu), c.V0);
            goto L__80180744;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0x830u;
        c.RA = 0x801B1598u;
        RDAI_InitializeEntity(c, m);
        c.V1 = c.S1 & 0xFFFFu;
        c.At = 0x80180000u;
        c.At += (uint)(int)c.V1;
        // +124 takes the byte at 0x8018097C[params]. Its zero or nonzero value also decides
        // whether the byte at 0x80180974[params] goes to +70 with 0x10 in +71, or to +71 with 0x10
        // in +70.
        c.V0 = mem.ReadU8((uint)(int)(c.At + 0x97Cu));
        if (c.V0 == 0)
        {
            mem.WriteU16((uint)(int)(c.S0 + 124u), (ushort)c.V0);
        }
        else
        {
            mem.WriteU16((uint)(int)(c.S0 + 124u), (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8((uint)(int)(c.At + 0x974u));
            c.V0 = 0x10u;
            mem.WriteU8((uint)(int)(c.S0 + 71u), (byte)c.V0);
            mem.WriteU8((uint)(int)(c.S0 + 70u), (byte)c.V1);
            goto L__80180744;
        }
        c.V0 = 0x10u;
        mem.WriteU8((uint)(int)(c.S0 + 70u), (byte)c.V0);
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8((uint)(int)(c.At + 0x974u));
        mem.WriteU8((uint)(int)(c.S0 + 71u), (byte)c.V0);
        L__80180744:
        c.RA = mem.ReadU32((uint)(int)(c.SP + 24u));
        c.S1 = mem.ReadU32((uint)(int)(c.SP + 20u));
        c.S0 = mem.ReadU32((uint)(int)(c.SP + 16u));
        c.SP += 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityBreakable(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 64u;
        mem.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 56u, c.RA);
        mem.WriteU32(c.SP + 52u, c.S7);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 44u, c.S5);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 24u, c.S0);
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 48u));
        c.V1 = mem.ReadU16((uint)(int)(c.S1 + 44u));
        if (c.V1 != 0)
        {
            // The type is the top 4 bits of the 16-bit params (0..15). Per-type tables are indexed
            // by type for bytes, type*2 for halfwords and type*4 for words.
            c.S4 = (uint)((int)c.V0 >> 12);
        }
        else
        {
            c.S4 = (uint)((int)c.V0 >> 12);
            c.A0 = 0x80180000u;
            c.A0 += 0x7E8u;
            c.RA = 0x801B1654u;
            RDAI_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16((uint)(int)(c.V0 + 0x7408u));
            // +36 is the halfword at 0x80097408 minus 20.
            c.V0 = c.V0 - 20u;
            mem.WriteU16((uint)(int)(c.S1 + 36u), (ushort)c.V0);
            c.V0 = c.S4 & 0xFFFFu;
            c.At = 0x80180000u;
            c.At += (uint)(int)c.V0;
            c.V1 = mem.ReadU8((uint)(int)(c.At + 0xAD4u));
            mem.WriteU8((uint)(int)(c.S1 + 24u), (byte)c.V1);
            c.At = 0x80180000u;
            c.At += (uint)(int)c.V0;
            c.V1 = mem.ReadU8((uint)(int)(c.At + 0xA80u));
            c.V0 = c.V0 << 1;
            mem.WriteU8((uint)(int)(c.S1 + 71u), (byte)c.V1);
            c.At = 0x80180000u;
            c.At += (uint)(int)c.V0;
            c.V1 = mem.ReadU16((uint)(int)(c.At + 0xAACu));
            mem.WriteU16((uint)(int)(c.S1 + 84u), (ushort)c.V1);
            c.At = 0x80180000u;
            c.At += (uint)(int)c.V0;
            c.V1 = mem.ReadU16((uint)(int)(c.At + 0xAC0u));
            mem.WriteU16((uint)(int)(c.S1 + 90u), (ushort)c.V1);
            c.At = 0x80180000u;
            c.At += (uint)(int)c.V0;
            c.V1 = mem.ReadU16((uint)(int)(c.At + 0xA98u));
            mem.WriteU16((uint)(int)(c.S1 + 22u), (ushort)c.V1);
            c.At = 0x80180000u;
            c.At += (uint)(int)c.V0;
            c.V0 = mem.ReadU16((uint)(int)(c.At + 0xAE0u));
            mem.WriteU16((uint)(int)(c.S1 + 18u), (ushort)c.V0);
        }
        c.S2 = c.S4 & 0xFFFFu;
        c.V0 = c.S2 << 2;
        c.At = 0x80180000u;
        c.At += (uint)(int)c.V0;
        c.A0 = mem.ReadU32((uint)(int)(c.At + 0xA58u));
        c.A1 = c.S1;
        c.RA = 0x801B1700u;
        RDAI_AnimateEntity(c, m);
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 68u));
        if (c.V0 != 0)
        {
            c.A0 = 0x80080000u;
            // Spawns here come from the slot range 0x8007D858 to 0x8007EFD8. The 0x56A8 paths use
            // 0x8007A958 to 0x8007C0D8.
            c.A0 = c.A0 - 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801B1720u;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 0x801B1734u;
                Dispatcher.Call(c, m, 0x801B6CA4u);
                c.At = 0x80180000u;
                c.At += (uint)(int)c.S2;
                c.V0 = mem.ReadU8((uint)(int)(c.At + 0xA8Cu));
                mem.WriteU16((uint)(int)(c.S0 + 48u), (ushort)c.V0);
            }
            // This is an unsigned compare, so only types 2 to 9 pass. Types 0 and 1 wrap to large
            // values, and like 10 and up they go straight to sound 0x634 and the item drop.
            c.V1 = c.S2 - 2u;
            c.V0 = (c.V1 < 8u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At += (uint)(int)c.V0;
                // Word table at 0x801B0FF8, one entry per type from 2. The four addresses below
                // map to local labels.
                c.V0 = mem.ReadU32((uint)(int)(c.At + 0xFF8u));
                uint target = c.V0;
                if (target <= 0x801B184Cu)
                {
                    if (target == 0x801B1770u)
                    {
                        goto L__80190A30;
                    }
                    if (target == 0x801B184Cu)
                    {
                        goto L__80190A44;
                    }
                }
                else
                {
                    if (target == 0x801B188Cu)
                    {
                        goto L__80190A74;
                    }
                    if (target == 0x801B18F0u)
                    {
                        goto L__80190AB0;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L__80190A30:
                c.S5 = 3u;
                c.RA = 0x801B1778u;
                Dispatcher.Call(c, m, 0x801B7DB4u);
                // Bit 0 of the 0x801B7DB4 result becomes +20. Children copy it, and the debris
                // uses it to pick its horizontal direction.
                c.V0 = c.V0 & 1u;
                c.V1 = mem.ReadU16((uint)(int)(c.S1 + 6u));
                c.A0 = c.S4 & 0xFFFFu;
                mem.WriteU16((uint)(int)(c.S1 + 20u), (ushort)c.V0);
                c.V0 = 2u;
                if (c.A0 != c.V0)
                {
                    c.S3 = c.V1 - 40u;
                }
                else
                {
                    c.S3 = c.V1 - 40u;
                    // Type 2 makes four passes, all other types three.
                    c.S5 = 4u;
                }
                c.V1 = 0x80180000u;
                c.V1 += 0xAF8u;
                c.V0 = 3u;
                if (c.A0 != c.V0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    // Type 3 starts 5 halfwords into the 0x80180AF8 table, so types 2 and 3 read
                    // separate params.
                    c.V1 = c.V1 + 0xAu;
                }
                if (c.S5 == 0)
                {
                    c.S4 = c.V1;
                    goto L__80190AB0;
                }
                c.S4 = c.V1;
                c.S6 = 0x80080000u;
                c.S6 = c.S6 - 0x27A8u;
                c.S7 = c.S6 + 0x1780u;
                // Each pass spawns a 0x31 child with the next params from the table and the copied
                // +20, then an id 2 child with params 0, both at height S3. S3 rises 16 per pass.
                // Example: +6 = 200 and 3 passes give 160, 176 and 192.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S7;
                    c.RA = 0x801B17D0u;
                    RDAI_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x31u;
                    }
                    else
                    {
                        c.A0 = 0x31u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801B17E8u;
                        RDAI_CreateEntityFromEntity(c, m);
                        mem.WriteU16((uint)(int)(c.S0 + 6u), (ushort)c.S3);
                        c.V0 = mem.ReadU16((uint)(int)(c.S4));
                        mem.WriteU16((uint)(int)(c.S0 + 48u), (ushort)c.V0);
                        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 20u));
                        mem.WriteU16((uint)(int)(c.S0 + 20u), (ushort)c.V0);
                    }
                    c.A0 = c.S6;
                    c.A1 = c.S7;
                    c.RA = 0x801B1810u;
                    RDAI_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        // The table pointer advances even when allocation fails, so params stay
                        // matched to the pass index.
                        c.S4 = c.S4 + 2u;
                    }
                    else
                    {
                        c.S4 = c.S4 + 2u;
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801B182Cu;
                        RDAI_CreateEntityFromEntity(c, m);
                        mem.WriteU16((uint)(int)(c.S0 + 6u), (ushort)c.S3);
                        mem.WriteU16((uint)(int)(c.S0 + 48u), (ushort)0u);
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = ((int)c.S2 < (int)c.S5) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 16u;
                }
                c.S3 = c.S3 + 16u;
                goto L__80190AB0;
                L__80190A44:
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x56A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801B185Cu;
                RDAI_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = 0x31u;
                    c.A1 = c.S0;
                    c.RA = 0x801B1874u;
                    Dispatcher.Call(c, m, 0x801B6CA4u);
                    c.V0 = 0x100u;
                    mem.WriteU16((uint)(int)(c.S0 + 48u), (ushort)c.V0);
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)(int)(c.V0 - 0x3824u));
                c.A0 = 0x61Du;
                // This path plays 0x61D instead of 0x634, through the same call as the default
                // path, and then leaves the item drop.
                goto L__80190AB8;
                L__80190A74:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)(int)(c.V0 - 0x3824u));
                c.A0 = 0x61Du;
                c.RA = 0x801B18A0u;
                // This path plays 0x61D before spawning. The id 12 child gets the parent params &
                // 0x1FF, which drops the type bits. The path then calls 0x801B7B2C and destroys
                // this entity without leaving an item drop.
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x56A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801B18B0u;
                RDAI_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 12u;
                }
                else
                {
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801B18C8u;
                    RDAI_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16((uint)(int)(c.S1 + 48u));
                    c.V0 = c.V0 & 0x1FFu;
                    mem.WriteU16((uint)(int)(c.S0 + 48u), (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801B18E0u;
                Dispatcher.Call(c, m, 0x801B7B2Cu);
                c.A0 = c.S1;
                c.RA = 0x801B18E8u;
                DestroyEntity_rdai(c, m);
                goto L__80190B1C;
            }
        L__80190AB0:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(int)(c.V0 - 0x3824u));
            c.A0 = 0x634u;
        L__80190AB8:
            c.RA = 0x801B1904u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801B190Cu;
            // The item drop replaces this entity only after the sound call has been made.
            RDAI_ReplaceBreakableWithItemDrop(c, m);
        }
        L__80190B1C:
        c.RA = mem.ReadU32((uint)(int)(c.SP + 56u));
        c.S7 = mem.ReadU32((uint)(int)(c.SP + 52u));
        c.S6 = mem.ReadU32((uint)(int)(c.SP + 48u));
        c.S5 = mem.ReadU32((uint)(int)(c.SP + 44u));
        c.S4 = mem.ReadU32((uint)(int)(c.SP + 40u));
        c.S3 = mem.ReadU32((uint)(int)(c.SP + 36u));
        c.S2 = mem.ReadU32((uint)(int)(c.SP + 32u));
        c.S1 = mem.ReadU32((uint)(int)(c.SP + 28u));
        c.S0 = mem.ReadU32((uint)(int)(c.SP + 24u));
        c.SP += 64u;
    }

#if false // Left out of the build (see README): needs RDAI_UnkPrimHelper, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityBreakableDebris(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 72u;
        mem.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 64u, c.RA);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.V1 = mem.ReadU16((uint)(int)(c.S1 + 44u));
        if (c.V1 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L__80190F10;
            }
            goto L__801B1B20;
        }
        // The 0x100 variant sets fixed fields and step 0x100. This function acts only on steps 0
        // and 1, so it does no further work for that variant.
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 48u));
        c.V0 = c.V0 & 0x100u;
        if (c.V0 != 0)
        {
            c.A0 = 0x80180000u;
            c.A0 += 0x818u;
            c.RA = 0x801B1994u;
            RDAI_InitializeEntity(c, m);
            c.V0 = 0xFFFF8008u;
            mem.WriteU16((uint)(int)(c.S1 + 84u), (ushort)c.V0);
            c.V0 = 0x5Bu;
            mem.WriteU16((uint)(int)(c.S1 + 90u), (ushort)c.V0);
            c.V0 = 0x230u;
            mem.WriteU16((uint)(int)(c.S1 + 22u), (ushort)c.V0);
            c.V0 = 0x15u;
            mem.WriteU16((uint)(int)(c.S1 + 86u), (ushort)c.V0);
            c.V0 = 0x6Au;
            mem.WriteU16((uint)(int)(c.S1 + 36u), (ushort)c.V0);
            c.V0 = 0x100u;
            mem.WriteU16((uint)(int)(c.S1 + 44u), (ushort)c.V0);
            goto L__80190F10;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0x800u;
        c.RA = 0x801B19D8u;
        RDAI_InitializeEntity(c, m);
        c.A0 = 4u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(int)(c.V0 - 0x3848u));
        c.A1 = 2u;
        c.RA = 0x801B19F0u;
        // Calls the pointer at 0x8003C7B8 with (4, 2). The result is sign-extended from 16 bits,
        // and -1 destroys the entity at once.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)((int)c.V0 << 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << 1;
            goto L__80191100;
        }
        // Multiplies the index by 52 as 3a, 12a, 13a, 52a. Example: index 2 gives 104, so the
        // record is at 0x80087054. The index is kept at +100, the record at +124, and bit 0x800000
        // is set in +52.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.A0 = c.S0;
        c.V0 = mem.ReadU32((uint)(int)(c.S1 + 52u));
        c.V1 = 0x800000u;
        mem.WriteU32((uint)(int)(c.S1 + 100u), c.A1);
        mem.WriteU32((uint)(int)(c.S1 + 124u), c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32((uint)(int)(c.S1 + 52u), c.V0);
        c.RA = 0x801B1A40u;
        RDAI_UnkPolyFunc2(c, m);
        c.V0 = 0x16u;
        mem.WriteU16((uint)(int)(c.S0 + 26u), (ushort)c.V0);
        c.V0 = 0x234u;
        mem.WriteU16((uint)(int)(c.S0 + 14u), (ushort)c.V0);
        c.V0 = 0x98u;
        mem.WriteU8((uint)(int)(c.S0 + 36u), (byte)c.V0);
        mem.WriteU8((uint)(int)(c.S0 + 12u), (byte)c.V0);
        c.V0 = 0xA7u;
        mem.WriteU8((uint)(int)(c.S0 + 48u), (byte)c.V0);
        mem.WriteU8((uint)(int)(c.S0 + 24u), (byte)c.V0);
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 48u));
        // v = params*16 - 0x7C. Bytes 13 and 25 get v, bytes 37 and 49 get v + 15, low byte only.
        // Example: params 8 gives 4 and 19.
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - 0x7Cu;
        c.V1 = c.V0 + 0xFu;
        mem.WriteU8((uint)(int)(c.S0 + 49u), (byte)c.V1);
        mem.WriteU8((uint)(int)(c.S0 + 37u), (byte)c.V1);
        c.V1 = mem.ReadU32((uint)(int)(c.S0));
        mem.WriteU8((uint)(int)(c.S0 + 25u), (byte)c.V0);
        mem.WriteU8((uint)(int)(c.S0 + 13u), (byte)c.V0);
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 2u));
        mem.WriteU16((uint)(int)(c.V1 + 20u), (ushort)c.V0);
        c.V1 = mem.ReadU32((uint)(int)(c.S0));
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 6u));
        mem.WriteU16((uint)(int)(c.V1 + 10u), (ushort)c.V0);
        c.V0 = mem.ReadU32((uint)(int)(c.S0));
        c.V1 = 0x10u;
        mem.WriteU16((uint)(int)(c.V0 + 28u), (ushort)c.V1);
        c.V0 = mem.ReadU32((uint)(int)(c.S0));
        mem.WriteU16((uint)(int)(c.V0 + 30u), (ushort)c.V1);
        c.V1 = mem.ReadU32((uint)(int)(c.S0));
        c.V0 = 0x80u;
        mem.WriteU8((uint)(int)(c.V1 + 42u), (byte)c.V0);
        c.V1 = mem.ReadU16((uint)(int)(c.S1 + 36u));
        c.V0 = 2u;
        mem.WriteU16((uint)(int)(c.S0 + 50u), (ushort)c.V0);
        mem.WriteU16((uint)(int)(c.S0 + 38u), (ushort)c.V1);
        c.RA = 0x801B1AE4u;
        Random_rdai(c, m);
        // Horizontal speed is 0x8000 + (rand & 7) << 12, which is 0x8000 to 0xF000. It is stored,
        // then negated when +20 is zero.
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 << 12;
        c.S0 = 0x8000u;
        c.V1 = mem.ReadU16((uint)(int)(c.S1 + 20u));
        c.V0 = c.V0 + c.S0;
        if (c.V1 != 0)
        {
            mem.WriteU32((uint)(int)(c.S1 + 8u), c.V0);
        }
        else
        {
            mem.WriteU32((uint)(int)(c.S1 + 8u), c.V0);
            c.V0 = 0u - c.V0;
            mem.WriteU32((uint)(int)(c.S1 + 8u), c.V0);
        }
        c.RA = 0x801B1B10u;
        Random_rdai(c, m);
        // Vertical speed is (rand & 7) << 12 - 0x8000, which is -0x8000 to -0x1000.
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 << 12;
        c.V0 = c.V0 - c.S0;
        mem.WriteU32((uint)(int)(c.S1 + 12u), c.V0);
        L__801B1B20:
        c.RA = 0x801B1B28u;
        Dispatcher.Call(c, m, 0x801B7DF8u);
        c.V0 = mem.ReadU32((uint)(int)(c.S1 + 12u));
        c.S0 = mem.ReadU32((uint)(int)(c.S1 + 124u));
        // Adds 0x2000 to +12 on every step 1 call after 0x801B7DF8. Example: -0x8000 reaches zero
        // after four calls.
        c.V0 = c.V0 + 0x2000u;
        mem.WriteU32((uint)(int)(c.S1 + 12u), c.V0);
        // The primitive position is copied from entity +2 and +6 on every call, so it follows the
        // entity.
        c.V1 = mem.ReadU32((uint)(int)(c.S0));
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 2u));
        mem.WriteU16((uint)(int)(c.V1 + 20u), (ushort)c.V0);
        c.V1 = mem.ReadU32((uint)(int)(c.S0));
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 6u));
        mem.WriteU16((uint)(int)(c.V1 + 10u), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(int)(c.S1 + 20u));
        // The primitive's +26 changes by 16 per call: up when +20 is nonzero, down otherwise.
        if (c.V0 != 0)
        {
            c.V1 = mem.ReadU32((uint)(int)(c.S0));
            c.V0 = mem.ReadU16((uint)(int)(c.V1 + 26u));
            c.V0 = c.V0 + 16u;
        }
        else
        {
            c.V1 = mem.ReadU32((uint)(int)(c.S0));
            c.V0 = mem.ReadU16((uint)(int)(c.V1 + 26u));
            c.V0 = c.V0 - 16u;
        }
        mem.WriteU16((uint)(int)(c.V1 + 26u), (ushort)c.V0);
        c.A0 = c.S0;
        c.RA = 0x801B1B9Cu;
        RDAI_UnkPrimHelper(c, m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        // Queries the pointer at 0x8003C7BC at x and y + 8, both sign-extended, with A3 = 0. The
        // result words go to SP+16.
        c.A1 = mem.ReadU16((uint)(int)(c.S1 + 6u));
        c.A0 = (uint)(short)mem.ReadU16((uint)(int)(c.S1 + 2u));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(int)(c.V0 - 0x3844u));
        c.A1 = c.A1 + 8u;
        c.A1 = (uint)((int)c.A1 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B1BC4u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32((uint)(int)(c.SP + 16u));
        c.V0 = c.V0 & 1u;
        // Only bit 0 of the first result word ends the debris. It then plays 0x683, spawns an id 2
        // child with params 0 and destroys itself.
        if (c.V0 == 0)
        {
            goto L__80190F10;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(int)(c.V0 - 0x3824u));
        c.A0 = 0x683u;
        c.RA = 0x801B1BECu;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801B1BFCu;
        RDAI_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 0x801B1C10u;
            Dispatcher.Call(c, m, 0x801B6CA4u);
            mem.WriteU16((uint)(int)(c.S0 + 48u), (ushort)0u);
        }
        L__80191100:
        c.A0 = c.S1;
        c.RA = 0x801B1C1Cu;
        DestroyEntity_rdai(c, m);
        L__80190F10:
        c.RA = mem.ReadU32((uint)(int)(c.SP + 64u));
        c.S1 = mem.ReadU32((uint)(int)(c.SP + 60u));
        c.S0 = mem.ReadU32((uint)(int)(c.SP + 56u));
        c.SP += 72u;
    }
#endif
}
