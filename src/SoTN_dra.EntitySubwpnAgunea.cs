/*
 * Runs one update of an entity whose pointer arrives in A0 and is kept in S1, using the register
 * conventions held in CpuContext: S0–S3 and RA are saved in a 40-byte stack frame and restored at
 * L_Exit. If a global flag word has certain bits set, the entity is destroyed at once. Otherwise
 * the halfword at entity+44 acts as a step counter and picks one of five handlers through an
 * address table in memory. The first handler allocates a primitive whose index is stored at
 * entity+100. Later handlers move the entity, follow another entity whose pointer is kept at
 * entity+140, spawn factories at intervals while spending a counter word, and destroy the entity
 * once the primitive has faded. Most paths end at L_UpdatePrim, which fades bytes of the primitive
 * and copies entity values into it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_dra {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySubwpnAgunea(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // Reserves the frame. S1 is saved before it is overwritten with the entity pointer,
            // and S0 is saved on both branches below.
            c.SP -= 40;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            // V1 becomes 0x10007 (65536 | 7). If any of those bits are set in the word at
            // 0x80072F2C, the entity is destroyed without running any step.
            c.V1 = 65536;
            c.V0 = 2147942400;
            c.V0 = p.ReadU32(c.V0 + 12076);
            c.V1 |= 7;
            p.WriteU32(c.SP + 32, c.RA);
            p.WriteU32(c.SP + 28, c.S3);
            p.WriteU32(c.SP + 24, c.S2);
            c.V0 &= c.V1;
            if (c.V0 == 0) goto L_Active;
            p.WriteU32(c.SP + 16, c.S0);

            c.RA = 0x80128C68;
            DestroyEntity_dra(c, m);
            goto L_Exit;
L_Active:
            p.WriteU32(c.SP + 16, c.S0);
            // Steps 5 and above have no table entry and go straight to the primitive update.
            c.V1 = p.ReadU16(c.S1 + 44);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) goto L_UpdatePrim;
            // Table entries are 4-byte code addresses at 0x800E1E7C + step*4. An address not
            // listed here is passed to Dispatcher.Call, and the method returns without reaching
            // L_Exit.
            c.V0 = c.V1 << 2;
            c.At = 2148401152;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At + 7804);
            switch(c.V0) {
                case 0x80128C9C: goto L_80128C9C;
                case 0x80128DB0: goto L_80128DB0;
                case 0x80128E20: goto L_80128E20;
                case 0x80128E58: goto L_80128E58;
                case 0x80128EA0: goto L_80128EA0;
            };
            Dispatcher.Call(c, m, c.V0);
            return;

L_80128C9C:
            c.A0 = 4;
            // Requests primitives with arguments 4 and 1. A result of 0xFFFFFFFF means the request
            // failed.
            c.A1 = 1;
            c.RA = 0x80128CA8;
            AllocPrimitives(c, m);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 != c.V1) goto L_Allocated;
            // The failure value is still stored at entity+100 before the entity is destroyed.
            p.WriteU32(c.S1 + 100, c.V0);
            goto L_Destroy;

L_Allocated:
            p.WriteU32(c.S1 + 100, c.V0);
            // 3200 << 16 is 0x0C800000.
            c.V0 = 3200 << 16;
            p.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 2147942400;
            c.V0 = p.ReadU16(c.V0 + 13292);
            c.A0 = c.S1;
            p.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 0x80128CD0;
            func_8011A290(c, m);
            c.V0 = 4;
            // S0 holds 4 across the calls below and is written to 0x80072F14 after the factory
            // call.
            c.S0 = 4;
            p.WriteU8(c.S1 + 71, (byte)c.V0);
            p.WriteU8(c.S1 + 70, (byte)c.V0);
            p.WriteU16(c.S1 + 16, (ushort)c.S0);
            p.WriteU16(c.S1 + 18, 0);
            c.V0 = 2147942400;
            c.V0 = p.ReadU16(c.V0 + 13278);
            c.V1 = 2147942400;
            c.V1 = p.ReadU16(c.V1 + 13290);
            c.A0 = 6 << 16;
            // entity+130 and entity+6 get the sum of the halfwords at 0x800733DE and 0x800733EA
            // minus 8, e.g. 100 + 20 - 8 = 112.
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V1 = p.ReadU32(c.S1 + 100);
            c.V0 -= 8;
            p.WriteU16(c.S1 + 130, (ushort)c.V0);
            p.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.A1 = 2147942400;
            c.A1 = p.ReadU16(c.A1 + 13274);
            // Builds index*52 from shifts and adds (3i, 12i, 13i, 52i). Index 3 gives 156, so A2
            // is 0x80086FEC + 156. The same arithmetic reappears in L_80128E58 and L_UpdatePrim.
            c.V0 = c.V1 << 1;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.A2 = (uint)((int)c.V0 + (int)c.V1);
            // Byte +16 starts at 96, +17 at 0 and +18 at 0x80. L_UpdatePrim lowers each by 4 per
            // pass while it is at least 4, so +17 never changes.
            c.V0 = 2;
            p.WriteU16(c.S1 + 128, (ushort)c.A1);
            p.WriteU16(c.S1 + 2, (ushort)c.A1);
            p.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V1 = 2147942400;
            c.V1 = p.ReadU16(c.V1 + 13308);
            c.V0 = 817;
            p.WriteU16(c.A2 + 50, (ushort)c.V0);
            c.V0 = 96;
            p.WriteU8(c.A2 + 16, (byte)c.V0);
            c.V0 = 0x80;
            p.WriteU8(c.A2 + 17, 0);
            p.WriteU8(c.A2 + 18, (byte)c.V0);
            c.V1 = (uint)((int)c.V1 + 2);
            p.WriteU16(c.A2 + 38, (ushort)c.V1);
            // A0 still holds 6 << 16 (0x60000), set before the table arithmetic.
            c.RA = 0x80128D78;
            SetSpeedX_dra(c, m);
            c.A0 = 1548;
            c.RA = 0x80128D80;
            PlaySfx(c, m);
            c.A0 = c.S1;
            // The factory argument is 0x52002C (0x520000 | 44).
            c.A1 = 5373952;
            c.A1 |= 44;
            c.A2 = 0;
            c.RA = 0x80128D94;
            CreateEntFactoryFromEntity_dra(c, m);
            c.At = 2147942400;
            p.WriteU16(c.At + 12052, (ushort)c.S0);
            // Advancing the step makes the next update take the next table entry.
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 += 1;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_UpdatePrim;

L_80128DB0:
            c.V0 = p.ReadU32(c.S1);
            c.V1 = p.ReadU32(c.S1 + 8);
            c.V0 += c.V1;
            p.WriteU32(c.S1, c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            // Adding 64 and masking to 16 bits maps the signed range -64..320 onto 0..384, so one
            // unsigned compare against 385 checks both ends; 330 gives 394 and fails. The halfword
            // at +6 is checked the same way with 32 and 321, which accepts -32..288.
            c.V0 += 64;
            c.V0 &= 0xFFFF;
            c.V0 = (c.V0 < 385) ? 1u : 0u;
            if (c.V0 == 0) goto L_LeaveScreen;
            c.V0 = 2;
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V0 += 32;
            c.V0 &= 0xFFFF;
            c.V0 = (c.V0 < 321) ? 1u : 0u;
            if (c.V0 != 0) goto L_CheckHit;

L_LeaveScreen:
            c.V0 = 2;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);

L_CheckHit:
            c.V0 = p.ReadU8(c.S1 + 72);
            if (c.V0 == 0) goto L_UpdatePrim;
            c.V0 = 3;
            c.V1 = p.ReadU32(c.S1 + 184);
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            p.WriteU32(c.S1 + 140, c.V1);
            goto L_UpdatePrim;

L_80128E20:
            c.V0 = p.ReadU32(c.S1 + 140);
            c.V1 = p.ReadU32(c.S1 + 140);
            c.V0 = p.ReadU16(c.V0 + 2);
            p.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 124);
            c.V1 = p.ReadU16(c.V1 + 6);
            c.V0 += 1;
            p.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
            p.WriteU16(c.S1 + 6, (ushort)c.V1);
            if (c.V0 != 0) goto L_UpdatePrim;

L_80128E58:
            c.V0 = p.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 <<= 2;
            c.At = 2148007936;
            c.At = (uint)((int)c.At + (int)c.V1);
            c.V0 = p.ReadU8(c.At + 28668);
            c.V0 = (c.V0 < 5) ? 1u : 0u;
            if (c.V0 == 0) goto L_UpdatePrim;

L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x80128E98;
            DestroyEntity_dra(c, m);
            goto L_Exit;

L_80128EA0:
            c.V0 = 2147942400;
            c.V0 = p.ReadU32(c.V0 + 12008);
            c.V1 = 4224;
            c.V0 &= 4224;
            if (c.V0 == c.V1) goto L_CheckTarget;
            c.V0 = 4;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);

L_CheckTarget:
            c.V1 = p.ReadU32(c.S1 + 140);
            c.V0 = p.ReadU16(c.V1 + 38);
            if (c.V0 == 0) goto L_Release;
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 124);
            if (c.V0 == 0) goto L_Attack;
            c.A0 = (uint)(short)p.ReadU16(c.V1 + 62);
            c.V0 = ((int)c.A0 < 28673) ? 1u : 0u;
            if (c.V0 == 0) goto L_Release;
            if (c.A0 == 0) goto L_Release;
            c.V0 = p.ReadU32(c.V1 + 52);
            c.V0 &= 256;
            if (c.V0 == 0) goto L_Attack;

L_Release:
            c.V0 = 2;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_Exit;

L_Attack:
            c.V0 = 0x2AAA0000;
            c.A0 = p.ReadU16(c.S1 + 124);
            c.V0 |= 0xAAAB;
            c.A0 <<= 16;
            c.A1 = (uint)((int)c.A0 >> 16);
            long product = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // Halfwords +2 and +6 of the target are copied in and kept in S2 and S3. The random
            // offsets below apply only while the spawn calls run; L_AttackEnd writes the unoffset
            // values back.
            c.V0 = p.ReadU32(c.S1 + 140);
            c.V1 = p.ReadU16(c.V0 + 2);
            c.V0 = p.ReadU32(c.S1 + 140);
            c.A0 = (uint)((int)c.A0 >> 31);
            p.WriteU16(c.S1 + 2, (ushort)c.V1);
            c.V0 = p.ReadU16(c.V0 + 6);
            c.S2 = c.V1;
            c.S3 = c.V0;
            p.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 -= c.A0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.A1 -= c.V0;
            c.A1 <<= 16;
            if (c.A1 != 0) goto L_AttackEnd;
            c.RA = 0x80128F8C;
            SoTN_main.rand(c, m);
            c.V1 = p.ReadU16(c.S1 + 2);
            // rand() & 15 minus 8 gives an offset from -8 to +7.
            c.V0 &= 15;
            c.V1 -= 8;
            c.V1 += c.V0;
            p.WriteU16(c.S1 + 2, (ushort)c.V1);
            c.RA = 0x80128FA4;
            SoTN_main.rand(c, m);
            c.V0 &= 15;
            c.V1 = p.ReadU16(c.S1 + 6);
            c.A0 = p.ReadU32(c.S1 + 132);
            c.V1 -= 8;
            c.V1 += c.V0;
            p.WriteU16(c.S1 + 6, (ushort)c.V1);
            // When the word at entity+132 is zero, the attack costs nothing and that word is then
            // incremented, so only the first firing is free.
            if (c.A0 != 0) goto L_SpendHearts;
            c.A0 = c.S1;
            c.A1 = 23;
            c.A2 = 0;
            c.RA = 0x80128FD0;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A0 = 1637;
            c.RA = 0x80128FD8;
            PlaySfx(c, m);
            c.A0 = c.S1;
            c.A1 = 131072;
            c.A1 |= 61;
            c.A2 = 0;
            c.RA = 0x80128FEC;
            CreateEntFactoryFromEntity_dra(c, m);
            c.V0 = p.ReadU32(c.S1 + 132);
            c.V0 += 1;
            p.WriteU32(c.S1 + 132, c.V0);
            goto L_AttackEnd;

L_SpendHearts:
            c.S0 = 5;
            c.A0 = 77;
            c.A1 = 4;
            c.RA = 0x80129010;
            CheckEquipmentItemCount(c, m);
            c.V1 = c.V0;
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_CheckTwo;
            c.S0 = 2;

L_CheckTwo:
            c.V0 = 2;
            if (c.V1 != c.V0) goto L_ClampCost;
            // Multiplying by 0x55555556 and taking HI minus the sign bit divides by 3: 5 *
            // 0x55555556 has HI 1, so the cost becomes 1.
            c.V0 = 0x55550000;
            c.V0 |= 0x5556;
            long costProduct = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)costProduct;
            c.HI = (uint)(costProduct >> 32);
            c.V1 = (uint)((int)c.S0 >> 31);
            c.V0 = c.HI;
            c.S0 = c.V0 - c.V1;

L_ClampCost:
            if ((int)c.S0 <= 0) c.S0 = 1;
            c.A0 = 2148073472;
            c.A0 += 31656;
            c.V1 = p.ReadU32(c.A0);
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0) goto L_OutOfHearts;
            c.V0 = c.V1 - c.S0;
            p.WriteU32(c.A0, c.V0);
            c.A0 = c.S1;
            c.A1 = 23;
            c.A2 = 0;
            c.RA = 0x80129080;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A0 = 1637;
            c.RA = 0x80129088;
            PlaySfx(c, m);
            c.A0 = c.S1;
            c.A1 = 131072;
            c.A1 |= 61;
            c.A2 = 0;
            c.RA = 0x8012909C;
            CreateEntFactoryFromEntity_dra(c, m);
            goto L_AttackEnd;

L_OutOfHearts:
            c.V0 = 4;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);

L_AttackEnd:
            c.V0 = p.ReadU16(c.S1 + 124);
            p.WriteU16(c.S1 + 2, (ushort)c.S2);
            p.WriteU16(c.S1 + 6, (ushort)c.S3);
            c.V0 += 1;
            p.WriteU16(c.S1 + 124, (ushort)c.V0);

L_UpdatePrim:
            c.V1 = p.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.A2 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = p.ReadU8(c.A2 + 16);
            c.V0 = (c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0) goto L_FadeGreen;
            c.V0 = p.ReadU8(c.A2 + 16);
            c.V0 += 252;
            p.WriteU8(c.A2 + 16, (byte)c.V0);

L_FadeGreen:
            c.V0 = p.ReadU8(c.A2 + 17);
            c.V0 = (c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0) goto L_FadeBlue;
            c.V0 = p.ReadU8(c.A2 + 17);
            c.V0 += 252;
            p.WriteU8(c.A2 + 17, (byte)c.V0);

L_FadeBlue:
            c.V0 = p.ReadU8(c.A2 + 18);
            c.V0 = (c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0) goto L_CheckHidden;
            c.V0 = p.ReadU8(c.A2 + 18);
            c.V0 += 252;
            p.WriteU8(c.A2 + 18, (byte)c.V0);

L_CheckHidden:
            c.V0 = p.ReadU8(c.A2 + 18);
            c.V0 = (c.V0 < 5) ? 1u : 0u;
            if (c.V0 == 0) goto L_SetCoords;
            c.V0 = p.ReadU16(c.A2 + 50);
            c.V0 |= 8;
            p.WriteU16(c.A2 + 50, (ushort)c.V0);

L_SetCoords:
            c.V0 = p.ReadU16(c.S1 + 128);
            p.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 130);
            p.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            p.WriteU16(c.A2 + 20, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 6);
            p.WriteU16(c.A2 + 22, (ushort)c.V0);

L_Exit:
            c.RA = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 40; return;
        }
    }
}
