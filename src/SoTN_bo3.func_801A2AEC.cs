/*
 * Runs one frame of a multi-step entity update on the entity whose address arrives in A0 and stays
 * in S3 for the whole call. The 16-bit field at +0x2C picks the step and +0x2E a sub-step within
 * it. Most branches call BO3_AnimateEntity with a frame table and, when it returns zero, pass a
 * new value to func_801AA75C or func_801AA77C. Several steps set up further entities, either at
 * fixed offsets from S3 or in slots returned by BO3_AllocEntity, by calling 0x801A8DF0 with a type
 * number in A0, the parent in A1 and the target slot in A2. State is shared through the flag word
 * at 0x80180D48, the halfword at 0x80180C66 and the per-entity countdown at +0x80.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Takes the entity pointer in A0 and returns nothing useful in registers. Fields are read and
    /// written through PSMemory at fixed offsets from S3. RA is loaded with a return address before
    /// each call so callees see the value they expect, and the caller's RA is saved on entry and
    /// reloaded at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A2AEC(CpuContext c, IMemory m) {
        PSMemory mm = (PSMemory)m;
        // Bit 0x4 of the word at 0x80180D48 is a kill switch. Once any path sets it (the last
        // sub-step of step 6 does), every later call goes straight to DestroyEntity_bo3 with A0
        // still holding the entity pointer.
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        // A 0x28-byte frame holds S0 at +0x10, S1 at +0x14, S2 at +0x18, S3 at +0x1C and RA at
        // +0x20. L_801A3620 reads them back in the same layout.
        c.SP -= 0x28;
        mm.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A0;
        mm.WriteU32(c.SP + 0x20, c.RA);
        mm.WriteU32(c.SP + 0x18, c.S2);
        mm.WriteU32(c.SP + 0x14, c.S1);
        c.V0 &= 0x00000004;
        // The S0 store appears on both arms of this test so the frame is complete whichever way it
        // goes.
        if (c.V0 == 0u) {
            mm.WriteU32(c.SP + 0x10, c.S0);
            goto L_801A2B28;
        }
        mm.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801A2B20;
        DestroyEntity_bo3(c, mm);
        goto L_801A3620;
    L_801A2B28:
        c.V0 = mm.ReadU32(c.S3 + 0x0034);
        c.V0 &= 0x00000100;
        if (c.V0 == 0u) {
            c.V0 = 0x00000006;
            goto L_801A2B54;
        }
        c.V0 = 0x00000006;
        c.V1 = mm.ReadU16(c.S3 + 0x002C);
        if (c.V1 == c.V0) {
            c.A0 = 0x00000003;
            goto L_801A2B5C;
        }
        c.A0 = 0x00000003;
        c.A0 = 0x00000006;
        c.RA = 0x801A2B54;
        func_801AA75C(c, mm);
    L_801A2B54:
        c.V1 = mm.ReadU16(c.S3 + 0x002C);
        c.A0 = 0x00000003;
    L_801A2B5C:
        if (c.V1 == c.A0) {
            c.V0 = (uint)((int)c.V1 < (int)0x00000004 ? 1 : 0);
            goto L_801A2E64;
        }
        c.V0 = (uint)((int)c.V1 < (int)0x00000004 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 0x00000001;
            goto L_801A2B8C;
        }
        c.V0 = 0x00000001;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
            goto L_801A2C28;
        }
        c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L_801A2D78;
        }
        if (c.V1 != 0u) {
            goto L_801A3620;
        }
        goto L_801A2BBC;
    L_801A2B8C:
        c.V0 = 0x00000005;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)0x00000005 ? 1 : 0);
            goto L_801A2E10;
        }
        c.V0 = (uint)((int)c.V1 < (int)0x00000005 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 0x00000001;
            goto L_801A2FFC;
        }
        c.V0 = 0x00000001;
        c.V0 = 0x00000006;
        if (c.V1 == c.V0) {
            c.V0 = 0x000000FF;
            goto L_801A3144;
        }
        c.V0 = 0x000000FF;
        if (c.V1 != c.V0) {
            goto L_801A3620;
        }
        goto L_801A358C;
    L_801A2BBC:
        c.A0 = 0x80180000;
        c.A0 += 0x05A0;
        c.RA = 0x801A2BCC;
        BO3_InitializeEntity(c, mm);
        c.A0 = 0x00000033;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x00BC;
        c.V0 = 0x00000088;
        mm.WriteU16(c.S3 + 0x0024, (ushort)c.V0);
        c.V0 = 0x00000006;
        mm.WriteU16(c.S3 + 0x0010, (ushort)c.V0);
        c.V0 = 0xFFFFFFD0;
        mm.WriteU16(c.S3 + 0x0012, (ushort)c.V0);
        c.V0 = 0x00000004;
        mm.WriteU8(c.S3 + 0x0046, (byte)c.V0);
        c.V0 = 0x0000001C;
        mm.WriteU8(c.S3 + 0x0047, (byte)c.V0);
        // S3+0xBC is the next entity-sized block (0xBC bytes). Its own +0x5C and +0x60 land at
        // S3+0x118 and S3+0x11C.
        mm.WriteU32(c.S3 + 0x0060, c.A2);
        mm.WriteU32(c.S3 + 0x005C, 0);
        c.RA = 0x801A2C0C;
        // Sets up the block at S3+0xBC as type 0x33 with S3 as parent. Afterwards its +0x5C and
        // +0x60 (S3+0x118, S3+0x11C) are pointed back at S3, and its +0x24 (S3+0xE0) becomes the
        // parent's +0x24 plus 1.
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V0 = mm.ReadU16(c.S3 + 0x0024);
        c.A0 = 0x00000001;
        mm.WriteU32(c.S3 + 0x011C, c.S3);
        mm.WriteU32(c.S3 + 0x0118, c.S3);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x00E0, (ushort)c.V0);
        c.RA = 0x801A2C28;
        // After passing 1 to func_801AA75C, control falls into the step 1 code, so step 1's first
        // frame runs in the same call as set-up.
        func_801AA75C(c, mm);
    L_801A2C28:
        c.A0 = 0x80180000;
        c.A0 += 0x0D4C;
        c.A1 = c.S3;
        c.RA = 0x801A2C38;
        BO3_AnimateEntity(c, mm);
        c.RA = 0x801A2C40;
        BO3_GetDistanceToPlayerX(c, mm);
        c.V0 = (uint)((int)c.V0 < (int)0x000000B0 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 0x00000005;
            goto L_801A2C5C;
        }
        c.A0 = 0x00000005;
        c.V0 = mm.ReadU8(c.S3 + 0x0048);
        if (c.V0 == 0u) {
            goto L_801A3620;
        }
    L_801A2C5C:
        c.V0 = 0x80040000;
        // Calls through the function pointer stored at 0x8003C840 with A0 = 5 and A1 = 2. Then it
        // sets bits 0x30 in the halfword at 0x80180C66; step 6's last sub-step clears them again.
        c.V0 = mm.ReadU32(c.V0 - 0x37C0);
        c.A1 = 0x00000002;
        c.RA = 0x801A2C70;
        Dispatcher.Call(c, mm, c.V0);
        c.A0 = 0x0000003A;
        c.A1 = c.S3;
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU16(c.V0 + 0x0C66);
        c.V0 = c.V0 | 0x00000030;
        c.At = 0x80180000;
        mm.WriteU16(c.At + 0x0C66, (ushort)c.V0);
        // Three blocks are set up as type 0x3A at S3+0x178, S3+0xB04 and S3+0x1490, which are 2,
        // 15 and 28 blocks of 0xBC bytes past S3. Each one's fields are written only after its own
        // set-up call returns.
        c.A2 = c.S3 + 0x0178;
        c.RA = 0x801A2C98;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.A0 = 0x0000003A;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x0B04;
        c.S2 = 0x80070000;
        c.S2 += 0x308E;
        c.V0 = mm.ReadU16(c.S3 + 0x0024);
        c.S1 = 0x00000048;
        mm.WriteU16(c.S3 + 0x019C, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S2 + 0x0000);
        c.S0 = 0x00000090;
        // The x field (+0x02) is 0x48 minus the halfword at 0x8007308E, and the y field (+0x06) is
        // 0x90 minus the halfword at 0x80073092. For example, with 0x10 and 0x20 there the result
        // is x = 0x38 and y = 0x70. The +0x24 value steps down by 0, 2 and 4 from the parent's,
        // and +0x30 is set to 1, 2 and 3 in turn.
        c.V0 = c.S1 - c.V0;
        mm.WriteU16(c.S3 + 0x017A, (ushort)c.V0);
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x3092);
        c.V0 = 0x00000001;
        mm.WriteU16(c.S3 + 0x01A8, (ushort)c.V0);
        c.V1 = c.S0 - c.V1;
        mm.WriteU16(c.S3 + 0x017E, (ushort)c.V1);
        c.RA = 0x801A2CE4;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.A0 = 0x0000003A;
        c.V0 = mm.ReadU16(c.S3 + 0x0024);
        c.A1 = c.S3;
        c.V0 -= 0x0002;
        mm.WriteU16(c.S3 + 0x0B28, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S2 + 0x0000);
        c.A2 = c.S3 + 0x1490;
        c.V0 = c.S1 - c.V0;
        mm.WriteU16(c.S3 + 0x0B06, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mm.ReadU16(c.V0 + 0x3092);
        c.V1 = 0x00000002;
        mm.WriteU16(c.S3 + 0x0B34, (ushort)c.V1);
        c.V0 = c.S0 - c.V0;
        mm.WriteU16(c.S3 + 0x0B0A, (ushort)c.V0);
        c.RA = 0x801A2D24;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V0 = mm.ReadU16(c.S3 + 0x0024);
        c.A0 = 0x00000002;
        c.V0 -= 0x0004;
        mm.WriteU16(c.S3 + 0x14B4, (ushort)c.V0);
        c.V1 = mm.ReadU16(c.S2 + 0x0000);
        c.V0 = 0x80180000;
        // Bit 0x1 of the flag word at 0x80180D48 is set once the three pieces exist. S1 and S0 are
        // reused here as the last x and y base values.
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        c.S1 -= c.V1;
        mm.WriteU16(c.S3 + 0x1492, (ushort)c.S1);
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x3092);
        c.V0 |= 0x00000001;
        c.At = 0x80180000;
        mm.WriteU32(c.At + 0x0D48, c.V0);
        c.V0 = 0x00000003;
        mm.WriteU16(c.S3 + 0x14C0, (ushort)c.V0);
        c.S0 -= c.V1;
        mm.WriteU16(c.S3 + 0x1496, (ushort)c.S0);
        c.RA = 0x801A2D70;
        // Passes 2 to func_801AA75C and leaves, so step 2 begins on the next call.
        func_801AA75C(c, mm);
        goto L_801A3620;
    L_801A2D78:
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        if (c.V0 != 0u) {
            c.V1 = 0x00000050;
            goto L_801A2D94;
        }
        c.V1 = 0x00000050;
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V1);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A2D94:
        c.A0 = 0x80180000;
        c.A0 += 0x0D4C;
        c.A1 = c.S3;
        c.RA = 0x801A2DA8;
        BO3_AnimateEntity(c, mm);
        c.V0 = mm.ReadU8(c.S3 + 0x0048);
        // If either low bit of the byte at +0x48 is set, func_801AA75C is called with 5. The
        // countdown below still runs in the same call.
        c.V0 &= 0x00000003;
        if (c.V0 == 0u) {
            goto L_801A2DC4;
        }
        c.A0 = 0x00000005;
        c.RA = 0x801A2DC4;
        func_801AA75C(c, mm);
    L_801A2DC4:
        c.V0 = mm.ReadU16(c.S3 + 0x0080);
        c.V0 -= 0x0001;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        // Shifting left by 16 tests only the low halfword of the decremented counter. A stored 1
        // becomes 0 and fires, while a stored 0 wraps to 0xFFFF and does not.
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        // When the countdown expires, the value passed is 3 if the byte at +0x86 is zero and 4
        // otherwise. XOR with 1 then flips that byte, so from 0 or 1 the choice alternates on each
        // expiry.
        c.V0 = mm.ReadU8(c.S3 + 0x0086);
        if (c.V0 == 0u) {
            c.A0 = 0x00000003;
            goto L_801A2DF4;
        }
        c.A0 = 0x00000003;
        c.A0 = 0x00000004;
    L_801A2DF4:
        c.RA = 0x801A2DFC;
        func_801AA75C(c, mm);
        c.V0 = mm.ReadU8(c.S3 + 0x0086);
        c.V0 ^= 0x00000001;
        mm.WriteU8(c.S3 + 0x0086, (byte)c.V0);
        goto L_801A3620;
    L_801A2E10:
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        if (c.V0 != 0u) {
            goto L_801A2E38;
        }
        c.A0 = 0x00000807;
        c.RA = 0x801A2E28;
        BO3_PlaySfxPositional(c, mm);
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A2E38:
        c.A0 = 0x80180000;
        c.A0 += 0x0DB4;
        c.A1 = c.S3;
        c.RA = 0x801A2E48;
        BO3_AnimateEntity(c, mm);
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x00000002;
        c.RA = 0x801A2E58;
        func_801AA75C(c, mm);
        c.V0 = 0x00000001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
        goto L_801A3620;
    L_801A2E64:
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 = 0x00000001;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
            goto L_801A2EB4;
        }
        c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L_801A2E94;
        }
        if (c.V1 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x80180000;
        c.A0 += 0x0D58;
        goto L_801A3040;
    L_801A2E94:
        c.V0 = 0x00000002;
        if (c.V1 == c.V0) {
            goto L_801A2F9C;
        }
        if (c.V1 != c.A0) {
            goto L_801A3620;
        }
        goto L_801A2FB4;
    L_801A2EB4:
        c.S2 = 0x80080000;
        c.S2 -= 0x56A8;
        c.A0 = c.S2;
        c.A1 = c.S2 + 0x1780;
        c.RA = 0x801A2ECC;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.S1 = 0x00000000;
            goto L_801A2F08;
        }
        c.S1 = 0x00000000;
        c.A0 = 0x00000034;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A2EE8;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V0 = mm.ReadU16(c.S0 + 0x0002);
        c.V1 = mm.ReadU16(c.S0 + 0x0006);
        // The type 0x34 child is moved 0x14 right and 0x34 up from where set-up placed it. Its
        // +0x9C is set to the parent and its +0x24 is one less than the parent's.
        c.V0 += 0x0014;
        c.V1 -= 0x0034;
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.V0);
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
        c.V0 = mm.ReadU16(c.S3 + 0x0024);
        mm.WriteU32(c.S0 + 0x009C, c.S3);
        c.V0 -= 0x0001;
        mm.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
    L_801A2F08:
        c.S2 += 0x2F00;
        c.A0 = c.S2;
    L_801A2F10:
        ZalriVel.Runtime.Interrupts.Poll(c, mm);
        c.A1 = c.S2 + 0x1780;
        c.RA = 0x801A2F20;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 0x00000035;
            goto L_801A2F64;
        }
        c.A0 = 0x00000035;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A2F38;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x3092);
        // Each type 0x35 piece gets y = 0xD8 minus the halfword at 0x80073092. Its x is the
        // parent's x plus 0x30 plus the low seven bits of Random_bo3, so 0x30 to 0xAF to the
        // right. Its +0x30 holds the loop index 0 to 5.
        c.V0 = 0x000000D8;
        c.V0 -= c.V1;
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
        c.RA = 0x801A2F50;
        Random_bo3(c, mm);
        c.V0 &= 0x0000007F;
        c.V1 = mm.ReadU16(c.S3 + 0x0002);
        c.V0 += 0x0030;
        mm.WriteU16(c.S0 + 0x0030, (ushort)c.S1);
        c.V1 += c.V0;
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
    L_801A2F64:
        c.S1 = c.S1 + 1;
        c.V0 = (uint)((int)c.S1 < (int)0x00000006 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = c.S2;
            goto L_801A2F10;
        }
        c.A0 = c.S2;
        // After spawning, the byte at +0x85 is cleared, the countdown gets 0x50, sound 0x805 plays
        // and the sub-step advances. Control falls into the sub-step 2 code in the same call.
        c.A0 = 0x00000805;
        c.V0 = 0x00000050;
        mm.WriteU8(c.S3 + 0x0085, (byte)0);
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.RA = 0x801A2F8C;
        BO3_PlaySfxPositional(c, mm);
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A2F9C:
        c.A0 = 0x80180000;
        c.A0 += 0x0D68;
        c.A1 = c.S3;
        c.RA = 0x801A2FAC;
        BO3_AnimateEntity(c, mm);
        goto L_801A30F8;
    L_801A2FB4:
        c.A0 = 0x80180000;
        c.A0 += 0x0D74;
        c.A1 = c.S3;
        c.RA = 0x801A2FC4;
        BO3_AnimateEntity(c, mm);
        if (c.V0 != 0u) {
            goto L_801A2FD4;
        }
        c.A0 = 0x00000002;
        c.RA = 0x801A2FD4;
        func_801AA75C(c, mm);
    L_801A2FD4:
        c.V1 = mm.ReadU32(c.S3 + 0x0050);
        c.V0 = 0x00000004;
        if (c.V1 != c.V0) {
            goto L_801A3620;
        }
        c.A0 = 0x00000806;
        c.RA = 0x801A2FEC;
        BO3_PlaySfxPositional(c, mm);
        c.V0 = 0x00000001;
        mm.WriteU8(c.S3 + 0x0085, (byte)c.V0);
        goto L_801A3620;
    L_801A2FFC:
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
            goto L_801A3064;
        }
        c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L_801A3024;
        }
        if (c.V1 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x80180000;
        c.A0 += 0x0D8C;
        goto L_801A3040;
    L_801A3024:
        c.V0 = 0x00000002;
        if (c.V1 == c.V0) {
            goto L_801A3078;
        }
        if (c.V1 != c.A0) {
            goto L_801A3620;
        }
        goto L_801A311C;
    L_801A3040:
        c.A1 = c.S3;
        c.RA = 0x801A304C;
        BO3_AnimateEntity(c, mm);
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x00000001;
        c.RA = 0x801A305C;
        func_801AA77C(c, mm);
        goto L_801A3620;
    L_801A3064:
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        c.V1 = 0x00000040;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V1);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A3078:
        c.A0 = 0x80180000;
        c.A0 += 0x0D9C;
        c.A1 = c.S3;
        c.RA = 0x801A3088;
        BO3_AnimateEntity(c, mm);
        c.V0 = mm.ReadU16(c.S3 + 0x0080);
        // A type 0x36 piece is spawned only when the low three bits of the countdown are zero.
        // Starting from 0x40, that happens at 0x40, 0x38 and so on down to 0x08, which is eight
        // attempts before expiry.
        c.V0 &= 0x00000007;
        if (c.V0 != 0u) {
            goto L_801A30F8;
        }
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A30AC;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 0x00000036;
            goto L_801A30F8;
        }
        c.A0 = 0x00000036;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A30C4;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x3092);
        c.V0 = 0x000000BC;
        c.V0 -= c.V1;
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
        c.RA = 0x801A30DC;
        Random_bo3(c, mm);
        // Unlike the step 3 loop, the horizontal offset of 0x30 plus up to 0x7F is added to the
        // new piece's own x as left by set-up, not to the parent's. Its y is 0xBC minus the
        // halfword at 0x80073092.
        c.V1 = mm.ReadU16(c.S0 + 0x0002);
        c.V0 &= 0x0000007F;
        c.V1 += 0x0030;
        c.V1 += c.V0;
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
    L_801A30F8:
        c.V0 = mm.ReadU16(c.S3 + 0x0080);
        c.V0 -= 0x0001;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x00000003;
        c.RA = 0x801A3114;
        func_801AA77C(c, mm);
        goto L_801A3620;
    L_801A311C:
        c.A0 = 0x80180000;
        c.A0 += 0x0DA8;
        c.A1 = c.S3;
        c.RA = 0x801A312C;
        BO3_AnimateEntity(c, mm);
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x00000002;
        c.RA = 0x801A313C;
        func_801AA75C(c, mm);
        goto L_801A3620;
    L_801A3144:
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 = (uint)(c.V1 < 0x00000009u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_801A3620;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At += c.V0;
        c.V0 = mm.ReadU32(c.At - 0x35C8);
        switch (c.V0) {
            case 0x801A3170u: goto L_801A3170;
            case 0x801A31C0u: goto L_801A31C0;
            case 0x801A31E8u: goto L_801A31E8;
            case 0x801A3224u: goto L_801A3224;
            case 0x801A3304u: goto L_801A3304;
            case 0x801A3338u: goto L_801A3338;
            case 0x801A3414u: goto L_801A3414;
            case 0x801A3434u: goto L_801A3434;
            case 0x801A34FCu: goto L_801A34FC;
            default:
                // An entry that matches none of the labels is called through Dispatcher.Call, and
                // the method returns right after it.
                Dispatcher.Call(c, mm, c.V0);
                return;
        }
    L_801A3170:
        c.A0 = 0x00000005;
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x37C0);
        c.A1 = 0x00000001;
        c.RA = 0x801A3188;
        Dispatcher.Call(c, mm, c.V0);
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        c.V1 = 0x00000001;
        c.At = 0x80040000;
        mm.WriteU8(c.At - 0x4151, (byte)c.V1);
        c.V0 |= 0x00000002;
        c.At = 0x80180000;
        mm.WriteU32(c.At + 0x0D48, c.V0);
        c.A0 = 0x00000808;
        c.RA = 0x801A31B0;
        BO3_PlaySfxPositional(c, mm);
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        mm.WriteU16(c.S3 + 0x003C, (ushort)0);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A31C0:
        c.A0 = 0x80180000;
        c.A0 += 0x0DC8;
        c.A1 = c.S3;
        c.RA = 0x801A31D0;
        BO3_AnimateEntity(c, mm);
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.A0 = 0x00000002;
        c.RA = 0x801A31E0;
        func_801AA77C(c, mm);
        goto L_801A3620;
    L_801A31E8:
        c.V0 = 0x00000080;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x000007C5;
        c.RA = 0x801A3204;
        Dispatcher.Call(c, mm, c.V0);
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        c.V1 += 0x0001;
        c.V0 |= 0x00000040;
        c.At = 0x80180000;
        mm.WriteU32(c.At + 0x0D48, c.V0);
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V1);
    L_801A3224:
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3668);
        c.V0 &= 0x0000001F;
        if (c.V0 != 0u) {
            c.S1 = 0x00000000;
            goto L_801A3254;
        }
        c.S1 = 0x00000000;
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x00000660;
        c.RA = 0x801A3250;
        Dispatcher.Call(c, mm, c.V0);
    L_801A3254:
        ZalriVel.Runtime.Interrupts.Poll(c, mm);
        // This burst makes four allocation attempts per call in the range 0x800762D8 to
        // 0x8007EFD8. S1 is incremented before the success test, so failed attempts still count.
        c.A0 = 0x80070000;
        c.A0 += 0x62D8;
        c.A1 = 0x80080000;
        c.A1 -= 0x1028;
        c.RA = 0x801A3268;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.S1 = c.S1 + 1;
            goto L_801A32C8;
        }
        c.S1 = c.S1 + 1;
        c.A0 = 0x0000003D;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A3284;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V0 = 0x00000098;
        mm.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
        c.V0 = 0x00000001;
        mm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        c.RA = 0x801A3298;
        Random_bo3(c, mm);
        // The full Random_bo3 value is added to x minus 0x40 without masking. When it is below
        // 0x40 (signed), the piece is placed at y = 0xB0 instead of 0xD8, so pieces landing left
        // of the origin sit higher.
        c.V1 = 0x000000D8;
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
        c.V1 = mm.ReadU16(c.S0 + 0x0002);
        c.V1 -= 0x0040;
        c.V1 += c.V0;
        c.V0 = (uint)((int)c.V0 < (int)0x00000040 ? 1 : 0);
        if (c.V0 == 0u) {
            mm.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
            goto L_801A32C8;
        }
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
        c.V0 = 0x000000B0;
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
    L_801A32C8:
        c.V0 = (uint)((int)c.S1 < (int)0x00000004 ? 1 : 0);
        if (c.V0 != 0u) {
            goto L_801A3254;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x0080);
        c.V0 -= 0x0001;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        // On countdown expiry the sub-step advances and flag bit 0x10 is set. Both writes happen
        // at L_801A3400.
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        c.V1 += 0x0001;
        c.V0 |= 0x00000010;
        goto L_801A3400;
    L_801A3304:
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        c.V1 = 0x00000050;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V1);
        c.V0 |= 0x00000020;
        c.At = 0x80180000;
        mm.WriteU32(c.At + 0x0D48, c.V0);
        c.A0 = 0x000007C5;
        c.RA = 0x801A3328;
        BO3_PlaySfxPositional(c, mm);
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A3338:
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3668);
        c.V0 &= 0x0000001F;
        if (c.V0 != 0u) {
            c.S1 = 0x00000000;
            goto L_801A3368;
        }
        c.S1 = 0x00000000;
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x00000661;
        c.RA = 0x801A3364;
        Dispatcher.Call(c, mm, c.V0);
    L_801A3368:
        ZalriVel.Runtime.Interrupts.Poll(c, mm);
        c.A0 = 0x80070000;
        c.A0 += 0x62D8;
        c.A1 = 0x80080000;
        c.A1 -= 0x1028;
        c.RA = 0x801A337C;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.S1 = c.S1 + 1;
            goto L_801A33C8;
        }
        c.S1 = c.S1 + 1;
        c.A0 = 0x0000003D;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A3398;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V0 = 0x00000098;
        mm.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
        c.V0 = 0x00000002;
        mm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        c.RA = 0x801A33AC;
        Random_bo3(c, mm);
        // Second-phase pieces get +0x30 = 2 and y = 0xC0, with x offset by -0x20 plus the low six
        // bits of Random_bo3, so -0x20 to +0x1F.
        c.V1 = 0x000000C0;
        c.A0 = mm.ReadU16(c.S0 + 0x0002);
        c.V0 &= 0x0000003F;
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
        c.A0 -= 0x0020;
        c.A0 += c.V0;
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.A0);
    L_801A33C8:
        c.V0 = (uint)((int)c.S1 < (int)0x00000002 ? 1 : 0);
        if (c.V0 != 0u) {
            goto L_801A3368;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x0080);
        c.V0 -= 0x0001;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        // Expiry of the second burst sets flag bit 0x8, then shares the store of flag and sub-step
        // at L_801A3400.
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 + 0x0D48);
        c.V1 += 0x0001;
        c.V0 |= 0x00000008;
    L_801A3400:
        c.At = 0x80180000;
        mm.WriteU32(c.At + 0x0D48, c.V0);
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V1);
        goto L_801A3620;
    L_801A3414:
        c.A0 = 0x000007C5;
        c.V0 = 0x00000060;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.RA = 0x801A3424;
        BO3_PlaySfxPositional(c, mm);
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
    L_801A3434:
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3668);
        c.V0 &= 0x0000001F;
        if (c.V0 != 0u) {
            c.S1 = 0x00000000;
            goto L_801A3464;
        }
        c.S1 = 0x00000000;
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x00000662;
        c.RA = 0x801A3460;
        Dispatcher.Call(c, mm, c.V0);
    L_801A3464:
        c.S2 = 0x00000098;
    L_801A3468:
        ZalriVel.Runtime.Interrupts.Poll(c, mm);
        c.A0 = 0x80070000;
        c.A0 += 0x62D8;
        c.A1 = 0x80080000;
        c.A1 -= 0x1028;
        c.RA = 0x801A347C;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.S1 = c.S1 + 1;
            goto L_801A34C4;
        }
        c.S1 = c.S1 + 1;
        c.A0 = 0x0000003D;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A3498;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.V0 = 0x00000003;
        mm.WriteU16(c.S0 + 0x0024, (ushort)c.S2);
        mm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        c.RA = 0x801A34A8;
        Random_bo3(c, mm);
        c.V1 = 0x000000B0;
        c.A0 = mm.ReadU16(c.S0 + 0x0002);
        c.V0 &= 0x0000001F;
        // Third-phase pieces sit at y = 0xB0 with x offset by -0x10 plus the low five bits of
        // Random_bo3, so -0x10 to +0x0F, and +0x30 = 3.
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
        c.A0 -= 0x0010;
        c.A0 += c.V0;
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.A0);
    L_801A34C4:
        if ((int)c.S1 <= 0) {
            goto L_801A3468;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x0080);
        c.V0 -= 0x0001;
        mm.WriteU16(c.S3 + 0x0080, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 += 0x0001;
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V0);
        goto L_801A3620;
    L_801A34FC:
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU16(c.V0 + 0x0C66);
        c.V1 = 0x80180000;
        c.V1 = mm.ReadU32(c.V1 + 0x0D48);
        c.V0 &= 0x0000FFCF;
        c.V1 |= 0x00000004;
        c.At = 0x80180000;
        mm.WriteU16(c.At + 0x0C66, (ushort)c.V0);
        c.At = 0x80180000;
        mm.WriteU32(c.At + 0x0D48, c.V1);
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A3534;
        BO3_AllocEntity(c, mm);
        c.S0 = c.V0;
        // If no slot is found the entity is left alive this call, but the kill bit just set
        // destroys it at the start of the next call.
        if (c.S0 == 0u) {
            c.A0 = 0x00000040;
            goto L_801A3620;
        }
        c.A0 = 0x00000040;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 0x801A354C;
        Dispatcher.Call(c, mm, 0x801A8DF0);
        c.A0 = c.S3;
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x308E);
        c.V0 = 0x000000C0;
        c.V0 -= c.V1;
        mm.WriteU16(c.S0 + 0x0002, (ushort)c.V0);
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x3092);
        c.V0 = 0x00000003;
        mm.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
        c.V0 = 0x00000080;
        c.V0 -= c.V1;
        mm.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
        c.RA = 0x801A3584;
        // With a slot found, the entity destroys itself immediately; A0 was set to S3 before the
        // type 0x40 piece's fields were written.
        DestroyEntity_bo3(c, mm);
        goto L_801A3620;
    L_801A358C:
        c.A1 = (uint)(short)mm.ReadU16(c.S3 + 0x0056);
        c.A0 = 0x801A0000;
        c.A0 -= 0x35D8;
        c.RA = 0x801A35A0;
        SoTN_main.FntPrint(c, mm);
        c.V0 = 0x80090000;
        c.V0 = mm.ReadU16(c.V0 + 0x7498);
        c.V0 &= 0x00000080;
        // Bit 0x80 raises +0x56 by one per transition. +0x30 is set while the bit stays on and
        // cleared when it is off, so holding it counts once. While held after the first frame, the
        // branch exits early and skips the 0x20 test and the position reset.
        if (c.V0 == 0u) {
            mm.WriteU16(c.S3 + 0x0030, (ushort)0);
            goto L_801A35E0;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x0030);
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x0056);
        c.V1 = mm.ReadU16(c.S3 + 0x0030);
        c.V0 += 0x0001;
        c.V1 |= 0x00000001;
        mm.WriteU16(c.S3 + 0x0056, (ushort)c.V0);
        mm.WriteU16(c.S3 + 0x0030, (ushort)c.V1);
    L_801A35E0:
        c.V0 = 0x80090000;
        c.V0 = mm.ReadU16(c.V0 + 0x7498);
        c.V0 &= 0x00000020;
        if (c.V0 == 0u) {
            mm.WriteU16(c.S3 + 0x002E, (ushort)0);
            goto L_801A3614;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x002E);
        if (c.V0 != 0u) {
            goto L_801A3620;
        }
        c.V0 = mm.ReadU16(c.S3 + 0x0056);
        c.V1 = mm.ReadU16(c.S3 + 0x002E);
        c.V0 -= 0x0001;
        c.V1 |= 0x00000001;
        mm.WriteU16(c.S3 + 0x0056, (ushort)c.V0);
        mm.WriteU16(c.S3 + 0x002E, (ushort)c.V1);
    L_801A3614:
        c.V0 = 0x00000080;
        mm.WriteU16(c.S3 + 0x0002, (ushort)c.V0);
        mm.WriteU16(c.S3 + 0x0006, (ushort)c.V0);
    L_801A3620:
        c.RA = mm.ReadU32(c.SP + 0x20);
        c.S3 = mm.ReadU32(c.SP + 0x1C);
        c.S2 = mm.ReadU32(c.SP + 0x18);
        c.S1 = mm.ReadU32(c.SP + 0x14);
        c.S0 = mm.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
}
