/*
 * Three handlers working on CpuContext registers and PSMemory. The two drop handlers get an entity
 * address in A0 and keep a chain of records in the table at 0x80086FEC, with a stride of 52 bytes,
 * in step with that entity. The third handler probes through an indirect call and may spawn one
 * entity. Each handler saves RA and the S registers it uses in a frame carved from SP and restores
 * them on its single exit. Arguments go in A0–A3 and results come back in V0. Both drop handlers
 * branch on the entity's halfword at +0x2C, and their setup stores the record index at +0x64 so
 * later calls can rebuild the same record address.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3
{
    /// <summary>
    /// At step 0 this reserves a record chain, jitters the entity's halfwords at +0x2 and +0x6 by
    /// 0–3, and seeds the words at +0x8, +0xC and +0x7C. At step 1 it moves the entity. It then
    /// mirrors the entity's position into the first record and fades that record, destroying the
    /// entity once the record's byte at +0x6 is below 8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySmallWaterDrop_no3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Carves a 0x38-byte frame whose slots are read back at after_3, so every path must end
        // there.
        c.SP -= 0x38;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x34, (uint)c.RA);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x18, c.S0);
        // The halfword at +0x30 is split into its low byte (S4, a table index) and its
        // 0xFF00-masked high byte (S5, copied to S6).
        c.S4 = mem.ReadU16(c.S1 + 0x30u);
        c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
        c.S5 = c.S4 & 0xFF00u;
        c.S4 = c.S4 & 0xFFu;
        // Step 0 runs setup and then the shared tail, step 1 moves the entity first, and any other
        // step goes straight to the shared tail.
        if (c.V1 == 0u)
        {
            c.S6 = c.S5;
        }
        else
        {
            c.S6 = c.S5;
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                goto after_2;
            }
            goto l0;
        }
        c.A0 = 0x80180000u + 0xB00u;
        c.RA = 0x801D28A4u;
        InitializeEntity_no3(c, m);
        c.A0 = 0x1u;
        // Indirect call through the pointer stored at 0x8003C7B8 with A0 = A1 = 1. Its V0 is read
        // as a signed 16-bit record index, and -1 destroys the entity without touching any record.
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x1u;
        c.RA = 0x801D28BCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto after_1;
        }
        // The record address is 0x80086FEC + index*52, built as ((2a+a)*4+a)*4. For example, index
        // 3 gives 0x80086FEC + 156 = 0x80087088.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.S2 = mem.ReadU16(c.S1 + 0x2u);
        c.S3 = mem.ReadU16(c.S1 + 0x6u);
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S1 + 0x64u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34u, c.V0);
        c.RA = 0x801D290Cu;
        Random_no3(c, m);
        c.V0 = c.V0 & 0x3u;
        c.S3 = c.S3 - c.V0;
        // Shifting S5 left by 16 moves its bit 15 into the sign. Values 0x0100–0x7F00 add the 0–3
        // jitter to +0x2, while 0 or anything from 0x8000 up subtracts it.
        c.V0 = c.S5 << 16;
        if ((int)c.V0 > 0)
        {
            c.RA = 0x801D2928u;
            Random_no3(c, m);
            c.V0 = c.V0 & 0x3u;
            c.S2 = c.S2 + c.V0;
        }
        else
        {
            c.RA = 0x801D293Cu;
            Random_no3(c, m);
            c.V0 = c.V0 & 0x3u;
            c.S2 = c.S2 - c.V0;
        }
        mem.WriteU16(c.S1 + 0x2u, (ushort)c.S2);
        if (c.S0 == 0u)
        {
            mem.WriteU16(c.S1 + 0x6u, (ushort)c.S3);
        }
        else
        {
            mem.WriteU16(c.S1 + 0x6u, (ushort)c.S3);
            c.A0 = 0x2u;
            c.V1 = 0x60u;
            c.A2 = 0x80u;
            c.A1 = 0x33u;
            // Follows each record's first word until it is null. Every record gets 2 at +0xC/+0xD,
            // 0x60, 0x60 and 0x80 at +0x4..+0x6, the jittered halfwords at +0x8/+0xA, 0x33 at
            // +0x32, and the entity's +0x24 plus 2 at +0x26.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 0xCu, (byte)c.A0);
                mem.WriteU8(c.S0 + 0xDu, (byte)c.A0);
                mem.WriteU16(c.S0 + 0x8u, (ushort)c.S2);
                mem.WriteU16(c.S0 + 0xAu, (ushort)c.S3);
                mem.WriteU8(c.S0 + 0x4u, (byte)c.V1);
                mem.WriteU8(c.S0 + 0x5u, (byte)c.V1);
                mem.WriteU8(c.S0 + 0x6u, (byte)c.A2);
                c.V0 = mem.ReadU16(c.S1 + 0x24u);
                mem.WriteU16(c.S0 + 0x32u, (ushort)c.A1);
                c.V0 = c.V0 + 0x2u;
                mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u) break;
            }
        }
        // S4 picks an 8-byte entry of the table at 0x801838F4. The entry's first word feeds +0x8
        // and its second word feeds +0xC.
        c.A1 = c.S4 << 3;
        c.At = 0x80180000u;
        c.At = c.At + c.A1;
        c.V1 = mem.ReadU32(c.At + 0x38F4u);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x38F4u;
        // S6 is sign-extended as 16 bits. When it is positive the table word is negated, then
        // S6<<4 is added. For example, S6 = 0x0100 with table word 0x20000 gives -0x20000 + 0x1000
        // = -0x1F000.
        c.V0 = c.S6 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 > 0)
        {
            c.V1 = 0u - c.V1;
        }
        c.V0 = c.V1 + (c.V0 << 4);
        mem.WriteU32(c.S1 + 0x8u, c.V0);
        c.V0 = c.A0 + c.A1;
        c.V1 = mem.ReadU32(c.V0 + 0x4u);
        c.V0 = 0x4000u;
        // The step-1 path adds this 0x4000 to +0xC on each call.
        mem.WriteU32(c.S1 + 0x7Cu, c.V0);
        mem.WriteU32(c.S1 + 0xCu, c.V1);
        goto after_2;
        l0:
        c.A0 = c.S1;
        c.RA = 0x801D29F4u;
        // Step 1 calls MoveEntity_no3 with the entity in A0, then adds +0x7C to the word at +0xC.
        MoveEntity_no3(c, m);
        c.V0 = mem.ReadU32(c.S1 + 0xCu);
        c.V1 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 0xCu, c.V0);
        after_2:;
        // Shared tail: rebuilds the record address from +0x64 and copies the entity's +0x2/+0x6
        // into +0x8/+0xA. Only the first record of the chain is refreshed here.
        c.S2 = mem.ReadU16(c.S1 + 0x2u);
        c.V1 = mem.ReadU32(c.S1 + 0x64u);
        c.S3 = mem.ReadU16(c.S1 + 0x6u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.S0 + 0x6u);
        mem.WriteU16(c.S0 + 0x8u, (ushort)c.S2);
        // Unsigned byte test. If nothing else writes these bytes, +0x6 falls from 0x80 by 8 per
        // pass, so the 17th pass sees 0 and destroys the entity. Over the same 16 passes +0x5
        // falls by 6 from 0x60 to 0, and +0x4 copies it.
        c.V0 = c.V0 < 0x8u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            mem.WriteU16(c.S0 + 0xAu, (ushort)c.S3);
        }
        else
        {
            mem.WriteU16(c.S0 + 0xAu, (ushort)c.S3);
            c.V1 = mem.ReadU8(c.S0 + 0x5u);
            c.V0 = mem.ReadU8(c.S0 + 0x6u);
            c.V1 = c.V1 - 0x6u;
            // Adding 0xF8 and storing a byte subtracts 8 modulo 256.
            c.V0 = c.V0 + 0xF8u;
            mem.WriteU8(c.S0 + 0x6u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x5u, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x4u, (byte)c.V1);
            goto after_3;
        }
        // Reached after a -1 index or a faded record.
        after_1:;
        c.A0 = c.S1;
        c.RA = 0x801D2A70u;
        DestroyEntity_no3(c, m);
        after_3:;
        c.RA = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP += 0x38;
    }


    /// <summary>
    /// At step 0 this reserves a record chain and scatters every record except the last around the
    /// entity's +0x2/+0x6 with random offsets and speeds. At step 1 it advances the chain and
    /// destroys the entity on the 47th such call. Any other step returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWaterDrop_no3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x30;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x28, (uint)c.RA);
        mem.WriteU32(c.SP + 0x24, c.S5);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1C, c.S3);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x10, c.S0);
        // S5 and S4 are read before the step test so that setup can scatter records around them.
        c.S5 = mem.ReadU16(c.S1 + 0x2u);
        c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
        c.S4 = mem.ReadU16(c.S1 + 0x6u);
        if (c.V1 == 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                goto after_0;
            }
            goto l0;
        }
        c.A0 = 0x80180000u + 0xB00u;
        c.RA = 0x801D2AF4u;
        InitializeEntity_no3(c, m);
        c.A0 = 0x11u;
        // Indirect call through the pointer at 0x8003C7E0 with A0 = 0x11 and A1 = 0x21. A signed
        // 16-bit -1 destroys the entity, and any other value is a record index with the same
        // 52-byte stride.
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3820u);
        c.A1 = 0x21u;
        c.RA = 0x801D2B0Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto after_1;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.S2 = 0xFFu;
        c.S3 = 0x2u;
        c.V0 = 0x2Fu;
        // Countdown of 0x2F (47) for step 1; only the low halfword is written.
        mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S1 + 0x64u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34u, c.V0);
        c.V0 = 0x73u;
        // Each record gets 0x73 at +0x32 and the entity's +0x24 plus 2 at +0x26. A record whose
        // next pointer is null then leaves for after_2, so the last record is never randomized.
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x24u);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 0x2u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                goto after_2;
            }
            mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x14u, (ushort)0u);
            mem.WriteU16(c.S0 + 0x10u, (ushort)0u);
            c.RA = 0x801D2B88u;
            // +0x1C starts at the entity's +0xC word plus rand()*8.
            SoTN_main.rand(c, m);
            c.V1 = mem.ReadU32(c.S1 + 0xCu);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x1Cu, c.V0);
            c.RA = 0x801D2B9Cu;
            SoTN_main.rand(c, m);
            // +0x16 is the entity's +0x6 plus 0–15, and +0x12 is its +0x2 plus 0–31 minus 16,
            // giving 16 below to 15 above. These values also seed +0xA and +0x8.
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.S4 + c.V0;
            mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            c.RA = 0x801D2BACu;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0x1Fu;
            c.V0 = c.S5 + c.V0;
            c.V0 = c.V0 - 0x10u;
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
            c.RA = 0x801D2BC0u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xFu;
            c.V1 = mem.ReadU16(c.S0 + 0x12u);
            c.A0 = mem.ReadU16(c.S0 + 0x16u);
            // +0x24 is set to 0x20–0x2F, a per-record countdown used by step 1.
            c.V0 = c.V0 + 0x20u;
            mem.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            mem.WriteU8(c.S0 + 0x4u, (byte)c.S2);
            mem.WriteU8(c.S0 + 0x5u, (byte)c.S2);
            mem.WriteU8(c.S0 + 0x6u, (byte)c.S2);
            mem.WriteU8(c.S0 + 0xCu, (byte)c.S3);
            mem.WriteU8(c.S0 + 0xDu, (byte)c.S3);
            mem.WriteU16(c.S0 + 0x8u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0xAu, (ushort)c.A0);
            c.S0 = mem.ReadU32(c.S0);
            // V0 is reloaded because the rand calls overwrote it.
            c.V0 = 0x73u;
        }
        l0:
        c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
        c.V0 = c.V0 - 0x1u;
        mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        // A nonzero low halfword updates the chain; zero destroys the entity.
        if (c.V0 != 0u)
        {
            // 0x8000 is the threshold that each record's +0x1C is compared against in the update
            // loop.
            c.A1 = 0x8000u;
            goto after_3;
        }
        c.A1 = 0x8000u;
        after_1:;
        c.A0 = c.S1;
        c.RA = 0x801D2C20u;
        DestroyEntity_no3(c, m);
        goto after_0;
        after_2:;
        // Entered with S0 on the last record from both setup and update. It clears byte +0xC,
        // zeroes +0x8/+0xA and clears bit 0x8 of +0x32.
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x32u);
        mem.WriteU8(c.S0 + 0xCu, (byte)0u);
        mem.WriteU16(c.S0 + 0x8u, (ushort)0u);
        mem.WriteU16(c.S0 + 0xAu, (ushort)0u);
        c.V0 = c.V0 & 0xFFF7u;
        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        goto after_0;
        after_3:;
        c.V0 = mem.ReadU32(c.S1 + 0x64u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = c.V1 + c.V0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u)
            {
                goto after_2;
            }
            // Counts +0x24 down and sets bit 0x8 of +0x32 when it reaches zero. Later decrements
            // wrap to 0xFFFF and leave the bit set.
            c.V0 = mem.ReadU16(c.S0 + 0x8u);
            c.V1 = mem.ReadU16(c.S0 + 0x24u);
            c.A0 = mem.ReadU16(c.S0 + 0xAu);
            c.V1 = c.V1 - 0x1u;
            mem.WriteU16(c.S0 + 0x24u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            // +0x12 and +0x16 are refreshed from +0x8 and +0xA before +0x1C is added to the word
            // at +0x14, which overlaps the halfword at +0x16.
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
            if (c.V1 != 0u)
            {
                mem.WriteU16(c.S0 + 0x16u, (ushort)c.A0);
            }
            else
            {
                mem.WriteU16(c.S0 + 0x16u, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.S0 + 0x32u);
                c.V0 = c.V0 | 0x8u;
                mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU32(c.S0 + 0x14u);
            c.V1 = mem.ReadU32(c.S0 + 0x1Cu);
            c.A0 = mem.ReadU32(c.S0 + 0x1Cu);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x14u, c.V0);
            // Signed test of 0x8000 < old +0x1C. Until the test passes, +0x1C grows by 0x3800 per
            // call; starting from 0 it goes 0x3800, 0x7000, 0xA800. After that +0x1C stays fixed
            // and bytes +0x4..+0x6 drop by 4 per call (adding 0xFC as a byte).
            c.V0 = (int)c.A1 < (int)c.A0 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 + 0x3800u;
            }
            else
            {
                c.V0 = c.A0 + 0x3800u;
                c.V0 = mem.ReadU8(c.S0 + 0x4u);
                c.V1 = mem.ReadU8(c.S0 + 0x6u);
                c.V0 = c.V0 + 0xFCu;
                mem.WriteU8(c.S0 + 0x4u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S0 + 0x5u);
                c.V1 = c.V1 + 0xFCu;
                mem.WriteU8(c.S0 + 0x6u, (byte)c.V1);
                c.V0 = c.V0 + 0xFCu;
                mem.WriteU8(c.S0 + 0x5u, (byte)c.V0);
                goto after_4;
            }
            mem.WriteU32(c.S0 + 0x1Cu, c.V0);
            after_4:;
            // +0x8 gets back the value it gave +0x12, and +0xA takes the updated +0x16.
            c.V0 = mem.ReadU16(c.S0 + 0x12u);
            c.V1 = mem.ReadU16(c.S0 + 0x16u);
            mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
        }
        after_0:;
        c.RA = mem.ReadU32(c.SP + 0x28);
        c.S5 = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x30;
    }


    /// <summary>
    /// Passes the object whose pointer is stored at 0x8006C3B8, with A0 added to its +0x6, to an
    /// indirect probe, and returns 1 when bit 0 of the probe's result word is clear. If bit 0x8 is
    /// set and the object's byte at +0xA0 is 0, it may spawn a 0x3B entity, makes a call with 0x7C2
    /// and sets that byte to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckMermanEnteringWater_no3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // SP+0x10 is the result buffer handed to the probe in A2.
        c.SP -= 0x48;
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = c.A0;
        c.A2 = c.SP + 0x10;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        c.A3 = 0x0u;
        mem.WriteU32(c.SP + 0x44, (uint)c.RA);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.A1 = mem.ReadU16(c.V0 + 0x6u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        // Adds the incoming A0 to the object's +0x6, keeping 16 signed bits; for example, 0x7FF0 +
        // 0x20 gives -0x7FF0.
        c.A1 = c.S1 + c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801D2D88u;
        Dispatcher.Call(c, m, c.V0);
        // S2 is 1 exactly when bit 0 is clear. For example, a result of 0x9 returns 0 and 0x8
        // returns 1, and both take the bit-0x8 branch.
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V1 = c.V0 & 0x1u;
        c.V0 = c.V0 & 0x8u;
        if (c.V0 == 0u)
        {
            c.S2 = c.V1 < 0x1u ? 1u : 0u;
        }
        else
        {
            c.S2 = c.V1 < 0x1u ? 1u : 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            // Nonzero +0xA0 latches the spawn, so later calls only return S2.
            c.V0 = mem.ReadU8(c.V0 + 0xA0u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S2;
                goto l0;
            }
            c.V0 = c.S2;
            // Calls 0x801C54D4 with A0 = 0x8007DE38 and A1 = 0x8007EFD8. A zero V0 skips
            // CreateEntityFromEntity_no3, but the 0x7C2 call and the latch still run.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x21C8u;
            c.A1 = c.A0 + 0x11A0u;
            c.RA = 0x801D2DCCu;
            Dispatcher.Call(c, m, 0x801C54D4u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x3Bu;
            }
            else
            {
                c.A0 = 0x3Bu;
                c.A1 = 0x80070000u;
                c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
                c.A2 = c.S0;
                c.RA = 0x801D2DE8u;
                CreateEntityFromEntity_no3(c, m);
                // The block returned in S0 gets its +0x6 shifted by the incoming offset and a copy
                // of the object's +0x24.
                c.V0 = mem.ReadU16(c.S0 + 0x6u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                c.V0 = c.S1 + c.V0;
                mem.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 0x24u);
                mem.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            }
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x7C2u;
            c.RA = 0x801D2E1Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = 0x1u;
            mem.WriteU8(c.V1 + 0xA0u, (byte)c.V0);
        }
        // V0 carries S2 out as the return value before S2 is restored.
        c.V0 = c.S2;
        l0:;
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x48;
    }

}
