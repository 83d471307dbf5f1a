/*
 * Runs two per-frame entity routines that follow the same pattern. On the first call (step field
 * at offset 44 equal to 0) each routine initializes the entity and gets a record index from a
 * function called through a pointer in memory. It then fills a chain of 52-byte records linked
 * through their first word. On later calls it finds that chain again through the index saved at
 * entity offset 100, moves and fades the records, and destroys the entity when a counter or a
 * faded byte runs out. An index of -1 from the pointer call destroys the entity at once.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWaterDrop_no4(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Reserves a 48-byte frame and saves RA and S0–S5, so the caller's registers come back
            // unchanged at L_80185130.
            c.SP = c.SP - 48u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 40u, c.RA);
            ps.WriteU32(c.SP + 36u, c.S5);
            ps.WriteU32(c.SP + 32u, c.S4);
            ps.WriteU32(c.SP + 28u, c.S3);
            ps.WriteU32(c.SP + 24u, c.S2);
            ps.WriteU32(c.SP + 16u, c.S0);
            // S5 and S4 keep the entity's 16-bit fields at offsets 2 and 6; they are the centres
            // for the random offsets given to each record.
            c.S5 = ps.ReadU16(c.S1 + 2u);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.S4 = ps.ReadU16(c.S1 + 6u);
            // Offset 44 selects the step: 0 initializes, 1 updates, and any other value returns
            // without touching the records.
            if (c.V1 == 0u) goto L_80184F2C;
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L_80185130;
            goto L_80184FD4;
        L_80184F2C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3040u;
            c.RA = 2149414720u;
            InitializeEntity_no4(c, m);
            c.A0 = 17u;
            c.V0 = 2147745792u;
            // Loads a function pointer and calls it with A0=17 and A1=33; the result is
            // sign-extended from 16 bits, and -1 sends the entity straight to DestroyEntity_no4.
            c.V0 = ps.ReadU32(c.V0 - 14368u);
            c.A1 = 33u;
            c.RA = 2149414744u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0) goto L_80184F40;
            c.V0 = c.A0 << 1;
            goto L_80184FF4;
        L_80184F40:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // S2 and S3 hold constants written into every filled record: 255 into the bytes at 4–6
            // and 2 into the bytes at 12–13.
            c.S2 = 255u;
            c.S3 = 2u;
            c.V0 = 47u;
            // Offset 124 counts the update calls left; the 47 set here is decremented on each
            // update, and the entity is destroyed when it reaches 0.
            ps.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The index is saved at offset 100 so the update step can find the same chain again.
            ps.WriteU32(c.S1 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 115u;
        L_80184F78:
            Interrupts.Poll(c, m);
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = ps.ReadU16(c.S1 + 36u);
            c.V1 = ps.ReadU32(c.S0 + 0u);
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
            // Records are filled only while they have a successor; the last record of the chain,
            // whose first word is zero, is blanked at L_80185004 instead.
            if (c.V1 == 0) goto L_80185004;
            ps.WriteU16(c.S0 + 20u, 0);
            ps.WriteU16(c.S0 + 16u, 0);
            c.RA = 2149414868u;
            SoTN_main.rand(c, m);
            // The 32-bit value at record offset 28 starts at rand()*8 plus the entity's 32-bit
            // field at offset 12, and on each update it is added into offset 20.
            c.V1 = ps.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S0 + 28u, c.V0);
            c.RA = 2149414888u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15u;
            c.V0 = c.S4 + c.V0;
            ps.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149414904u;
            SoTN_main.rand(c, m);
            // rand() & 31 gives 0–31, so after subtracting 16, offset 18 lies from S5-16 to S5+15;
            // offset 22 likewise spans S4 to S4+15.
            c.V0 = c.V0 & 31u;
            c.V0 = c.S5 + c.V0;
            c.V0 = c.V0 - 16u;
            ps.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149414924u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15u;
            c.V1 = ps.ReadU16(c.S0 + 18u);
            c.A0 = ps.ReadU16(c.S0 + 22u);
            // Offset 36 becomes a per-record lifetime of 32 to 47 updates, which the update step
            // counts down.
            c.V0 = c.V0 + 32u;
            ps.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU8(c.S0 + 4u, (byte)(c.S2 & 0xFFu));
            ps.WriteU8(c.S0 + 5u, (byte)(c.S2 & 0xFFu));
            ps.WriteU8(c.S0 + 6u, (byte)(c.S2 & 0xFFu));
            ps.WriteU8(c.S0 + 12u, (byte)(c.S3 & 0xFFu));
            ps.WriteU8(c.S0 + 13u, (byte)(c.S3 & 0xFFu));
            ps.WriteU16(c.S0 + 8u, (ushort)(c.V1 & 0xFFFFu));
            ps.WriteU16(c.S0 + 10u, (ushort)(c.A0 & 0xFFFFu));
            // Follows the link in the first word to the next record; 115 is written into offset 50
            // of that record at the loop head.
            c.S0 = ps.ReadU32(c.S0 + 0u);
            c.V0 = 115u;
            goto L_80184F78;
        L_80184FD4:
            c.V0 = ps.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            c.A1 = 32768u;
            // The shift keeps only the low 16 bits of the decremented count, so the test matches
            // the 16-bit store just above.
            if (c.V0 != 0) goto L_80185030;
        L_80184FF4:
            c.A0 = c.S1;
            c.RA = 2149415020u;
            DestroyEntity_no4(c, m);
            goto L_80185130;
        L_80185004:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.S0 + 50u);
            ps.WriteU8(c.S0 + 12u, (byte)(0 & 0xFFu));
            ps.WriteU16(c.S0 + 8u, (ushort)(0 & 0xFFFFu));
            ps.WriteU16(c.S0 + 10u, (ushort)(0 & 0xFFFFu));
            c.V0 = c.V0 & 65527u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
            goto L_80185130;
        L_80185030:
            c.V0 = ps.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
        L_80185054:
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.S0 + 0u);
            // A record without a successor ends the walk at L_80185004, so the last record is
            // blanked on every update as well.
            if (c.V0 == 0u) goto L_80185004;
            // Each pass first restores offsets 18 and 22 from 8 and 10, the values written back at
            // the end of the previous update.
            c.V0 = ps.ReadU16(c.S0 + 8u);
            c.V1 = ps.ReadU16(c.S0 + 36u);
            c.A0 = ps.ReadU16(c.S0 + 10u);
            c.V1 = c.V1 - 1u;
            ps.WriteU16(c.S0 + 36u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = c.V1 << 16;
            ps.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU16(c.S0 + 22u, (ushort)(c.A0 & 0xFFFFu));
            // When the lifetime at offset 36 reaches zero, bit 8 of offset 50 is set; the record
            // stays in the chain and keeps being processed.
            if (c.V1 != 0u) goto L_80185090;
            c.V0 = ps.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 8u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFFu));
        L_80185090:
            c.V0 = ps.ReadU32(c.S0 + 20u);
            c.V1 = ps.ReadU32(c.S0 + 28u);
            c.A0 = ps.ReadU32(c.S0 + 28u);
            // The 32-bit add at offset 20 also changes the halfword at 22, which shares two of its
            // bytes, so the offset 22 read below carries the accumulated movement into offset 10.
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S0 + 20u, c.V0);
            // A1 holds 32768. While the old value at 28 is not above it, 14336 is added, so a
            // start of 0 runs 0, 14336, 28672, 43008. After that, the bytes at 4–6 drop by 4 per
            // update, because adding 252 to a byte wraps to minus 4.
            c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0u) goto L_801850E0;
            c.V0 = c.A0 + 14336u;
            ps.WriteU32(c.S0 + 28u, c.V0);
            goto L_80185100;
        L_801850E0:
            c.V0 = ps.ReadU8(c.S0 + 4u);
            c.V1 = ps.ReadU8(c.S0 + 6u);
            c.V0 = c.V0 + 252u;
            ps.WriteU8(c.S0 + 4u, (byte)(c.V0 & 0xFFu));
            c.V0 = ps.ReadU8(c.S0 + 5u);
            c.V1 = c.V1 + 252u;
            ps.WriteU8(c.S0 + 6u, (byte)(c.V1 & 0xFFu));
            c.V0 = c.V0 + 252u;
            ps.WriteU8(c.S0 + 5u, (byte)(c.V0 & 0xFFu));
        L_80185100:
            c.V0 = ps.ReadU16(c.S0 + 18u);
            c.V1 = ps.ReadU16(c.S0 + 22u);
            ps.WriteU16(c.S0 + 8u, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU16(c.S0 + 10u, (ushort)(c.V1 & 0xFFFFu));
            c.S0 = ps.ReadU32(c.S0 + 0u);
            goto L_80185054;
        L_80185130:
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.RA = ps.ReadU32(c.SP + 40u);
            c.S5 = ps.ReadU32(c.SP + 36u);
            c.S4 = ps.ReadU32(c.SP + 32u);
            c.S3 = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.SP = c.SP + 48u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySmallWaterDrop_no4(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Uses a 56-byte frame and saves RA and S0–S6, restored at L_80184DA8.
            c.SP = c.SP - 56u;
            ps.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 52u, c.RA);
            ps.WriteU32(c.SP + 48u, c.S6);
            ps.WriteU32(c.SP + 44u, c.S5);
            ps.WriteU32(c.SP + 40u, c.S4);
            ps.WriteU32(c.SP + 36u, c.S3);
            ps.WriteU32(c.SP + 32u, c.S2);
            ps.WriteU32(c.SP + 24u, c.S0);
            // The halfword at offset 48 is split: S5 keeps the high byte in place (value &
            // 0xFF00), and S4 keeps the low byte, used below as a table index.
            c.S4 = ps.ReadU16(c.S1 + 48u);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.S5 = c.S4 & 65280u;
            c.S4 = c.S4 & 255u;
            if (c.V1 == 0u) goto L_80184B6C;
            c.S6 = c.S5;
            c.V0 = 1u;
            // Unlike EntityWaterDrop_no4, steps other than 0 and 1 still run the shared tail at
            // L_80184D38, which copies the position and fades the record.
            if (c.V1 != c.V0) goto L_80184D38;
            goto L_80184D18;
        L_80184B6C:
            c.S6 = c.S5;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3040u;
            c.RA = 2149414128u;
            InitializeEntity_no4(c, m);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            // Same pattern as the other routine, with a different pointer and A0=A1=1; a result of
            // -1 destroys the entity.
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149414152u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0) goto L_80184B9C;
            c.V0 = c.A0 << 1;
            goto L_80184DA0;
        L_80184B9C:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.S2 = ps.ReadU16(c.S1 + 2u);
            c.S3 = ps.ReadU16(c.S1 + 6u);
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            ps.WriteU32(c.S1 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 2149414232u;
            // Moves the entity position by small random amounts: offset 6 drops by 0–3, and offset
            // 2 moves by 0–3 in the direction chosen by the high byte.
            Random_no4(c, m);
            c.V0 = c.V0 & 3u;
            c.S3 = c.S3 - c.V0;
            c.V0 = c.S5 << 16;
            // After the shift the sign bit is bit 15 of the offset-48 value, so a high byte of
            // 0x01–0x7F adds the jitter, while 0x00 or 0x80–0xFF subtracts it.
            if (((int)c.V0) <= 0) goto L_80184C24;
            c.RA = 2149414260u;
            Random_no4(c, m);
            c.V0 = c.V0 & 3u;
            c.S2 = c.S2 + c.V0;
            goto L_80184C54;
        L_80184C24:
            c.RA = 2149414280u;
            Random_no4(c, m);
            c.V0 = c.V0 & 3u;
            c.S2 = c.S2 - c.V0;
        L_80184C54:
            ps.WriteU16(c.S1 + 2u, (ushort)(c.S2 & 0xFFFFu));
            ps.WriteU16(c.S1 + 6u, (ushort)(c.S3 & 0xFFFFu));
            // Unlike the other routine, this loop fills every record in the chain, including the
            // last, stopping when the link read from offset 0 is zero.
            if (c.S0 == 0) goto L_80184CA0;
            c.A0 = 2u;
            c.V1 = 96u;
            c.A2 = 128u;
            c.A1 = 51u;
        L_80184C6C:
            Interrupts.Poll(c, m);
            ps.WriteU8(c.S0 + 12u, (byte)(c.A0 & 0xFFu));
            ps.WriteU8(c.S0 + 13u, (byte)(c.A0 & 0xFFu));
            ps.WriteU16(c.S0 + 8u, (ushort)(c.S2 & 0xFFFFu));
            ps.WriteU16(c.S0 + 10u, (ushort)(c.S3 & 0xFFFFu));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V1 & 0xFFu));
            ps.WriteU8(c.S0 + 5u, (byte)(c.V1 & 0xFFu));
            ps.WriteU8(c.S0 + 6u, (byte)(c.A2 & 0xFFu));
            c.V0 = ps.ReadU16(c.S1 + 36u);
            ps.WriteU16(c.S0 + 50u, (ushort)(c.A1 & 0xFFFFu));
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
            c.S0 = ps.ReadU32(c.S0 + 0u);
            if (c.S0 != 0u) goto L_80184C6C;
        L_80184CA0:
            c.A1 = c.S4 << 3;
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V1 = ps.ReadU32(c.At + 9644u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9644u;
            c.V0 = c.S6 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // S6 is sign-extended, so 0x0100 gives 256 and 0xFF00 gives -256. A positive value
            // negates the table word, and the value times 16 is added, so high byte 1 yields -word
            // + 4096.
            if (((int)c.V0) <= 0) goto L_80184CB8;
            c.V1 = 0u - c.V1;
        L_80184CB8:
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            ps.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = c.A0 + c.A1;
            c.V1 = ps.ReadU32(c.V0 + 4u);
            c.V0 = 16384u;
            // Offset 124 holds 16384, which is added to offset 12 on every update after
            // MoveEntity_no4.
            ps.WriteU32(c.S1 + 124u, c.V0);
            ps.WriteU32(c.S1 + 12u, c.V1);
            goto L_80184D38;
        L_80184D18:
            c.A0 = c.S1;
            c.RA = 2149414464u;
            MoveEntity_no4(c, m);
            c.V0 = ps.ReadU32(c.S1 + 12u);
            c.V1 = ps.ReadU32(c.S1 + 124u);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S1 + 12u, c.V0);
        L_80184D38:
            c.S2 = ps.ReadU16(c.S1 + 2u);
            c.V1 = ps.ReadU32(c.S1 + 100u);
            c.S3 = ps.ReadU16(c.S1 + 6u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU8(c.S0 + 6u);
            ps.WriteU16(c.S0 + 8u, (ushort)(c.S2 & 0xFFFFu));
            c.V0 = (c.V0 < 8u) ? 1u : 0u;
            ps.WriteU16(c.S0 + 10u, (ushort)(c.S3 & 0xFFFFu));
            // Once byte 6 is below 8 the entity is destroyed. Otherwise byte 6 drops by 8, byte 5
            // by 6, and byte 4 takes the new byte 5. Starting from 96/96/128 this runs 16 calls
            // down to 0/0/0, and the 17th call destroys the entity.
            if (c.V0 != 0u) goto L_80184DA0;
            c.V1 = ps.ReadU8(c.S0 + 5u);
            c.V0 = ps.ReadU8(c.S0 + 6u);
            c.V1 = c.V1 - 6u;
            c.V0 = c.V0 + 248u;
            ps.WriteU8(c.S0 + 6u, (byte)(c.V0 & 0xFFu));
            ps.WriteU8(c.S0 + 5u, (byte)(c.V1 & 0xFFu));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V1 & 0xFFu));
            goto L_80184DA8;
        L_80184DA0:
            c.A0 = c.S1;
            c.RA = 2149414588u;
            DestroyEntity_no4(c, m);
        L_80184DA8:
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.RA = ps.ReadU32(c.SP + 52u);
            c.S6 = ps.ReadU32(c.SP + 48u);
            c.S5 = ps.ReadU32(c.SP + 44u);
            c.S4 = ps.ReadU32(c.SP + 40u);
            c.S3 = ps.ReadU32(c.SP + 36u);
            c.S2 = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.SP = c.SP + 56u;
        }
    }
}
