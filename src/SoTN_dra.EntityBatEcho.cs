/*
 * Runs one frame of an entity reached through the pointer passed in A0, using the halfword at
 * offset 44 as a state. State 0 gets a block of 49 linked 52-byte records from a function whose
 * address is read from memory, fills 17 of them as rotating parts and 32 as paired segments, and
 * picks a target scale depending on whether relic 3 is active. State 1 grows the scale at offset
 * 126 by 10 per frame up to that target; state 2 shrinks it by 10 and destroys the entity once it
 * goes below zero. State 3 is forced while the counter at offset 136 is nonzero and counts that
 * counter down. Every state except 3 ends in a drawing pass that turns the first 17 records'
 * angles into sine and cosine entries in a scratch table, then uses that table to place and colour
 * the 32 segment records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    // .func EntityBatEcho
    public static partial class SoTN_dra {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBatEcho(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Opens a 48-byte frame with RA and S0 to S4 saved at offsets 24 to 44 and reloaded at
            // Exit; S3 keeps the entity pointer for the whole call.
            c.SP -= 48u;
            mem.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            // Together with the OR below, this builds the multiplier 0x2AAAAAAB. The high word of
            // a signed product with it, shifted right 6 and corrected by the sign, is the timer
            // divided by 384.
            c.V0 = 715784192u;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 40u, c.S4);
            mem.WriteU32(c.SP + 32u, c.S2);
            mem.WriteU32(c.SP + 28u, c.S1);
            mem.WriteU32(c.SP + 24u, c.S0);
            // The frame timer at offset 138 is read before it is incremented, and is sign-extended
            // from 16 bits into A1.
            c.A0 = mem.ReadU16(c.S3 + 138u);
            c.V0 |= 43691u;
            c.A0 <<= 16;
            c.A1 = (uint)((int)c.A0 >> 16);
            var timerProduct = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)timerProduct;
            c.HI = (uint)(timerProduct >> 32);
            c.V0 = 2147942400u;
            // Copies halfwords from two fixed addresses into the entity at offsets 2 and 6; the
            // drawing pass rereads the same addresses as signed values to place the segments.
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            mem.WriteU16(c.S3 + 2u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13278u);
            c.A0 = (uint)((int)c.A0 >> 31);
            mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 6);
            // Subtracting the sign word, 0 or all ones, adds 1 for negative timers, so the
            // quotient rounds toward zero.
            c.V1 -= c.A0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 7;
            // A1 becomes the timer modulo 384, and only its low halfword decides the test. For
            // timer 768 the quotient is 2 and the remainder 0, so PlaySfx runs with id 1567; for
            // 400 the remainder is 16 and no sound plays.
            c.A1 -= c.V0;
            c.A1 <<= 16;
            if (c.A1 == 0u) {
                c.A0 = 1567u;
                c.RA = 2148712320u;
                PlaySfx(c, m);
            }
            // The incremented timer is stored on both branches. A nonzero counter at offset 136
            // also forces state 3 every frame until that counter runs out.
            c.V0 = mem.ReadU16(c.S3 + 138u);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 136u);
            c.V0 += 1u;
            if ((int)c.V1 == 0) {
                mem.WriteU16(c.S3 + 138u, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S3 + 138u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            }
            // Dispatches on the state: 1, 2 and 3 jump to their handlers, 0 falls through to
            // setup, and any value above 3 goes straight to drawing.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) goto State1;
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if ((int)c.V0 == 0) {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto State2;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0) goto State3;
                goto Draw;
            }
            // State 0 setup calls the function whose address is read from a fixed location, with 3
            // in A0 and 49 in A1. The 49 equals the 17 plus 32 records that the two fill loops
            // below use.
            c.A0 = 3u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 49u;
            c.RA = 2148712440u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and kept at offset 100 as a record index;
            // -1 sends the entity straight to Destroy.
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            mem.WriteU32(c.S3 + 100u, c.V0);
            if (c.V0 == c.V1) goto Destroy;
            c.S2 = 0u;
            c.T1 = 1u;
            c.T0 = 8u;
            c.A3 = 2148204544u;
            c.A3 += 2216u;
            c.A2 = 1u;
            c.A1 = 2148204544u;
            c.A1 += 2180u;
            // The first record's address is the base plus index times 52, built as ((i*3)*4+i)*4,
            // so index 2 lands 104 bytes past the base. It is stored at offset 132 as the list
            // head, and each record's first word links to the next.
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.V0 = 8650752u;
            mem.WriteU32(c.S3 + 52u, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.S1 = c.V0 + c.V1;
            mem.WriteU32(c.S3 + 132u, c.S1);
            // Fills the first 17 records: byte 7 is 1, halfword 50 is 8, and halfword 32 steps 1,
            // 4, 7 and so on. Halfwords 34 and 46 come from two tables 36 bytes apart, read two
            // bytes at a time. Starting angles are i*1024 at offset 44 and i*128 at offset 20,
            // kept below 4096, so record 5 starts at 1024 and 640.
            do {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1 + 7u, (byte)c.T1);
                mem.WriteU16(c.S1 + 50u, (ushort)c.T0);
                c.A0 = mem.ReadU16(c.A1);
                mem.WriteU16(c.S1 + 32u, (ushort)c.A2);
                c.A2 += 3u;
                c.A1 += 2u;
                c.V0 = c.S2 << 10;
                c.V1 = c.S2 << 7;
                c.S2 += 1u;
                c.V0 &= 4095u;
                c.V1 &= 4095u;
                mem.WriteU16(c.S1 + 34u, (ushort)c.A0);
                c.A0 = mem.ReadU16(c.A3);
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = (c.S2 < 17u) ? 1u : 0u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 46u, (ushort)c.A0);
                c.S1 = mem.ReadU32(c.S1);
                c.A3 += 2u;
            } while ((int)c.V0 != 0);
            // The next 32 records in the chain get halfword 50 set to 565, and halfword 38 set to
            // a value from a fixed address plus 65534, which is that value minus 2 in 16 bits.
            c.S2 = 0u;
            c.A1 = 565u;
            c.A0 = 2147942400u;
            c.A0 += 13308u;
            c.V1 = 65534u;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S1 + 50u, (ushort)c.A1);
                c.V0 = mem.ReadU16(c.A0);
                c.S2 += 1u;
                c.V0 += c.V1;
                mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = (c.S2 < 32u) ? 1u : 0u;
                c.S1 = mem.ReadU32(c.S1);
                if ((int)c.V0 == 0) break;
                c.V0 = 160u;
            }
            // The target scale at offset 128 defaults to 160. When IsRelicActive reports relic 3,
            // it becomes 256, offsets 16, 18, 70 and 71 are set, and func_8011A328 is called with
            // the entity in A0 and 10 in A1.
            c.V0 = 160u;
            mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 2148712688u;
            IsRelicActive(c, m);
            c.A1 = 10u;
            if (c.V0 != 0u) {
                c.A0 = c.S3;
                c.V0 = 256u;
                mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
                c.V0 = 64u;
                mem.WriteU16(c.S3 + 16u, (ushort)c.V0);
                c.V0 = 4294967292u;
                mem.WriteU16(c.S3 + 18u, (ushort)c.V0);
                c.V0 = 40u;
                mem.WriteU8(c.S3 + 70u, (byte)c.V0);
                c.V0 = 12u;
                mem.WriteU8(c.S3 + 71u, (byte)c.V0);
                c.RA = 2148712744u;
                func_8011A328(c, m);
            }
            // Setup ends by storing state 1 and still draws in the same frame.
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 += 1u;
            goto SetState;
        // State 1 adds 10 per frame until the scale passes the target. Starting from 0 with target
        // 160, it runs 10, 20 and so on up to 160; the step to 170 is clamped back to 160, clears
        // halfword 60 and advances to state 2.
        State1:
            c.V0 = mem.ReadU16(c.S3 + 126u);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 128u);
            c.V0 += 10u;
            mem.WriteU16(c.S3 + 126u, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.V1;
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if ((int)c.V1 == 0) goto Draw;
            c.V0 = mem.ReadU16(c.S3 + 44u);
            mem.WriteU16(c.S3 + 126u, (ushort)c.A0);
            mem.WriteU16(c.S3 + 60u, (ushort)0);
            c.V0 += 1u;
        SetState:
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            goto Draw;
        // State 2 takes 10 per frame; once the 16-bit result turns negative, it is zeroed and the
        // entity is destroyed without drawing.
        State2:
            c.V0 = mem.ReadU16(c.S3 + 126u);
            c.V0 -= 10u;
            mem.WriteU16(c.S3 + 126u, (ushort)c.V0);
            c.V0 <<= 16;
            if ((int)c.V0 >= 0) goto Draw;
            mem.WriteU16(c.S3 + 126u, (ushort)0);
            goto Destroy;
        // State 3 sets halfword 50 to 8 on every record up to the null link, then decrements the
        // counter at offset 136. The entity is not drawn while the counter stays nonzero and is
        // destroyed when it reaches 0.
        State3:
            c.S1 = mem.ReadU32(c.S3 + 132u);
            c.V0 = 8u;
            while (c.S1 != 0u) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
            }
            c.V0 = mem.ReadU16(c.S3 + 136u);
            c.V0 -= 1u;
            mem.WriteU16(c.S3 + 136u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) goto Exit;
        // Reached from a failed record request, the state 2 underflow, or the end of the state 3
        // countdown.
        Destroy:
            c.A0 = c.S3;
            c.RA = 2148712928u;
            DestroyEntity_dra(c, m);
            goto Exit;
        // Each of the first 17 records advances its angle at offset 44 by 256 and at offset 20 by
        // -64. A 28-byte entry per record is written to a scratch table starting 60 bytes past the
        // constant base. Each entry holds copies of halfwords 32, 34 and 46, rcos of the offset-20
        // angle and of that angle plus 256 (each shifted right 6), and rsin of the offset-44 angle
        // shifted right 4.
        Draw:
            c.S1 = mem.ReadU32(c.S3 + 132u);
            c.S2 = 0u;
            c.S0 = 528482304u;
            c.S0 |= 76u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 += 256u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S0 - 20u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                c.V0 -= 64u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S0 - 18u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 32u);
                // rcos and rsin take the angle in A0 and return their result in V0; the angles are
                // passed through the two scratch slots just before the entry.
                c.A0 = (uint)(short)mem.ReadU16(c.S0 - 18u);
                mem.WriteU16(c.S0 - 16u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 34u);
                mem.WriteU16(c.S0 - 14u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.S2 += 1u;
                mem.WriteU16(c.S0 - 12u, (ushort)c.V0);
                c.RA = 2148713032u;
                SoTN_main.rcos(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.S0 - 18u);
                c.V0 = (uint)((int)c.V0 >> 6);
                mem.WriteU32(c.S0 - 8u, c.V0);
                c.A0 += 256u;
                c.RA = 2148713052u;
                SoTN_main.rcos(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.S0 - 20u);
                c.V0 = (uint)((int)c.V0 >> 6);
                mem.WriteU32(c.S0 - 4u, c.V0);
                c.RA = 2148713068u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU32(c.S0 + 0u, c.V0);
                c.V0 = (c.S2 < 17u) ? 1u : 0u;
                c.S1 = mem.ReadU32(c.S1);
                c.S0 += 28u;
            } while ((int)c.V0 != 0);
            // Starts a working point pair at the scratch base from table entry 0. X is the
            // halfword copied to offset 2 plus 16, or minus 16 when entity halfword 20 is nonzero,
            // and the segment loop steps 8 the same way.
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
            c.V0 = mem.ReadU16(c.S3 + 20u);
            c.S2 = 2147942400u;
            c.S2 = (uint)(short)mem.ReadU16(c.S2 + 13278u);
            c.S0 = 528482304u;
            if (c.V0 == 0u) {
                c.S4 = c.V1 + 16u;
            } else {
                c.S4 = c.V1 - 16u;
            }
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13302u);
            c.RA = 2148713148u;
            SoTN_main.rsin(c, m);
            c.A0 = 528482304u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 62u);
            c.V1 = 528482304u;
            c.V1 = mem.ReadU32(c.V1 + 76u);
            // Y is A3 plus (entry 0 halfword 2 times its rsin term) shifted right 9. A3 is ((rsin
            // of a fixed halfword >> 4) * 5 >> 7) - 6 plus the halfword copied to offset 6.
            var heightProduct = (long)(int)c.A0 * (long)(int)c.V1;
            c.LO = (uint)heightProduct;
            c.HI = (uint)(heightProduct >> 32);
            c.V1 = 528482304u;
            c.V1 = mem.ReadU32(c.V1 + 68u);
            c.A0 = c.LO;
            c.A1 = 528482304u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 64u);
            c.V1 += 65u;
            var baseProduct = (long)(int)c.V1 * (long)(int)c.A1;
            c.LO = (uint)baseProduct;
            c.HI = (uint)(baseProduct >> 32);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = mem.ReadU16(c.S3 + 126u);
            c.A0 = (uint)((int)c.A0 >> 9);
            c.V1 <<= 16;
            c.A2 = (uint)((int)c.V1 >> 16);
            // A2 holds the current scale from offset 126. Each colour byte is (cosine term + 65)
            // times entry halfword 4 times that scale, divided by 65536.
            c.A1 = c.LO;
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            var byte0Product = (long)(int)c.A1 * (long)(int)c.A2;
            c.LO = (uint)byte0Product;
            c.HI = (uint)(byte0Product >> 32);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.A3 = c.V1 - 6u;
            c.A3 += c.S2;
            c.V0 = c.S4;
            // X is mirrored into offsets 20 and 44; offset 22 gets y, and offset 46 gets y minus
            // entry 0 halfword 0.
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = 528482304u;
            c.V0 = mem.ReadU16(c.V0 + 60u);
            c.A0 = c.A3 + c.A0;
            mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
            c.A0 -= c.V0;
            mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
            c.A0 = c.LO;
            c.V0 = 65535u;
            // Adding 65535 before the arithmetic shift by 16 makes negative products round toward
            // zero: -1 becomes 65534 and shifts to 0 rather than -1.
            if ((int)c.A0 < 0) {
                c.A0 += c.V0;
            }
            c.V0 = 528482304u;
            c.V0 = mem.ReadU32(c.V0 + 72u);
            c.V1 = 528482304u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 64u);
            c.V0 += 65u;
            var byte1Base = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)byte1Base;
            c.HI = (uint)(byte1Base >> 32);
            c.V0 = c.LO;
            var byte1Product = (long)(int)c.V0 * (long)(int)c.A2;
            c.LO = (uint)byte1Product;
            c.HI = (uint)(byte1Product >> 32);
            c.V0 = (uint)((int)c.A0 >> 16);
            c.A0 = c.LO;
            mem.WriteU8(c.S0 + 16u, (byte)c.V0);
            if ((int)c.A0 < 0) {
                c.V0 = 65535u;
                c.A0 += c.V0;
            }
            c.V0 = 528482304u;
            c.V0 = mem.ReadU32(c.V0 + 68u);
            c.V1 = 528482304u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 64u);
            // The third byte uses 65 minus the first cosine term instead of plus.
            c.V0 = 0u - c.V0;
            c.V0 += 65u;
            var byte2Base = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)byte2Base;
            c.HI = (uint)(byte2Base >> 32);
            c.V0 = c.LO;
            var byte2Product = (long)(int)c.V0 * (long)(int)c.A2;
            c.LO = (uint)byte2Product;
            c.HI = (uint)(byte2Product >> 32);
            c.V0 = (uint)((int)c.A0 >> 16);
            c.V1 = c.LO;
            mem.WriteU8(c.S0 + 17u, (byte)c.V0);
            if ((int)c.V1 < 0) {
                c.V0 = 65535u;
                c.V1 += c.V0;
            }
            // S2 counts 16 segments and T0 is the rounding bias; A0 walks the table from its
            // second entry, and A1 starts as y plus entry 0 halfword 0.
            c.S2 = 0u;
            c.T0 = 65535u;
            c.T1 = 3u;
            c.A0 = 528482304u;
            c.A0 |= 88u;
            c.V0 = mem.ReadU16(c.S0 + 22u);
            c.V1 = (uint)((int)c.V1 >> 16);
            mem.WriteU8(c.S0 + 18u, (byte)c.V1);
            c.V1 = 528482304u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 60u);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A1 = c.V0 + c.V1;
            // Each segment moves the previous point into offsets 8 and 32 of both the working pair
            // and the current record, and writes the new x to 20 and 44. It computes the new y and
            // colour bytes from the next table entry as above, and shifts the old colour word into
            // offset 4.
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S3 + 20u);
                if ((int)c.V0 != 0) {
                    c.S4 -= 8u;
                } else {
                    c.S4 += 8u;
                }
                c.V0 = mem.ReadU32(c.S0 + 20u);
                mem.WriteU32(c.S0 + 8u, c.V0);
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 44u);
                mem.WriteU32(c.S0 + 32u, c.V0);
                mem.WriteU32(c.S1 + 32u, c.V0);
                c.V0 = c.S4;
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
                c.V0 = mem.ReadU32(c.A0 + 16u);
                var offsetProduct = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)offsetProduct;
                c.HI = (uint)(offsetProduct >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 9);
                c.V0 = c.A3 + c.V0;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V1 = mem.ReadU16(c.A0 + 0u);
                c.V0 -= c.V1;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 16u);
                mem.WriteU32(c.S0 + 4u, c.V0);
                mem.WriteU32(c.S1 + 4u, c.V0);
                c.V0 = mem.ReadU32(c.A0 + 8u);
                c.V1 = (uint)(short)mem.ReadU16(c.A0 + 4u);
                c.V0 += 65u;
                var loopByte0Base = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)loopByte0Base;
                c.HI = (uint)(loopByte0Base >> 32);
                c.V0 = c.LO;
                var loopByte0Product = (long)(int)c.V0 * (long)(int)c.A2;
                c.LO = (uint)loopByte0Product;
                c.HI = (uint)(loopByte0Product >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 += c.T0;
                }
                c.V0 >>= 16;
                mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                mem.WriteU8(c.S1 + 16u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.A0 + 12u);
                c.V1 = (uint)(short)mem.ReadU16(c.A0 + 4u);
                c.V0 += 65u;
                var loopByte1Base = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)loopByte1Base;
                c.HI = (uint)(loopByte1Base >> 32);
                c.V0 = c.LO;
                var loopByte1Product = (long)(int)c.V0 * (long)(int)c.A2;
                c.LO = (uint)loopByte1Product;
                c.HI = (uint)(loopByte1Product >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 += c.T0;
                }
                c.V0 >>= 16;
                mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                mem.WriteU8(c.S1 + 17u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.A0 + 8u);
                c.V1 = (uint)(short)mem.ReadU16(c.A0 + 4u);
                c.V0 = 0u - c.V0;
                c.V0 += 65u;
                var loopByte2Base = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)loopByte2Base;
                c.HI = (uint)(loopByte2Base >> 32);
                c.V0 = c.LO;
                var loopByte2Product = (long)(int)c.V0 * (long)(int)c.A2;
                c.LO = (uint)loopByte2Product;
                c.HI = (uint)(loopByte2Product >> 32);
                c.V0 = c.LO;
                c.S2 += 1u;
                if ((int)c.V0 < 0) {
                    c.V0 += c.T0;
                }
                c.V0 >>= 16;
                mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                mem.WriteU8(c.S1 + 18u, (byte)c.V0);
                // The same points and colours are then copied into the following record, whose
                // halfwords 34 and 46 get the previous and new y plus entry halfword 0. So the 16
                // iterations use 32 records, continuing from where the 17-record loop left S1.
                mem.WriteU8(c.S1 + 7u, (byte)c.T1);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU32(c.S0 + 8u);
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 20u);
                mem.WriteU32(c.S1 + 20u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 32u);
                mem.WriteU32(c.S1 + 32u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 44u);
                mem.WriteU32(c.S1 + 44u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S1 + 4u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 16u);
                mem.WriteU16(c.S1 + 34u, (ushort)c.A1);
                mem.WriteU32(c.S1 + 16u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0u);
                mem.WriteU8(c.S1 + 7u, (byte)c.T1);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A1 = c.V0 + c.V1;
                c.V0 = (c.S2 < 16u) ? 1u : 0u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.A1);
                c.S1 = mem.ReadU32(c.S1);
                c.A0 += 28u;
            } while ((int)c.V0 != 0);
        // Reloads the saved registers and releases the 48-byte frame.
        Exit:
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 48u;
        }
    }
}
