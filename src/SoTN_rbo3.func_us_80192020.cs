/*
 * Two entity update routines that take the entity address in A0, pass arguments in A0/A1 and get
 * results in V0. Each saves the registers it uses in a stack frame and restores them on every
 * exit. func_us_80192020 runs a step value kept at +0x2C. Step 0 sets up the entity, claims a
 * 0x34-byte record and aims a velocity. Step 0 and step 1 move the entity and advance the step
 * once it passes the edge of a region. Step 2 dims the record until it reports zero, then destroys
 * the entity. func_us_801922EC copies data from the entity 0xBC bytes below its own and from two
 * tables.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80192020(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // A 0x20-byte frame holds S0, S1 and RA; every path out of the method reaches the restore
        // block at the end.
        c.SP -= 0x20U;
        mem.WriteU32((c.SP + 0x14U), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 0x18U), c.RA);
        mem.WriteU32((c.SP + 0x10U), c.S0);
        c.V0 = mem.ReadU32((c.S1 + 0x34U));
        c.V0 &= 0x100U;
        // SetStep_rbo3 is called with 2 when bit 0x100 of +0x34 is set, and the step dispatch
        // below still runs in the same call.
        if (c.V0 != 0U)
        {
            c.A0 = 0x00000002U;
            c.RA = 0x80192050U;
            SetStep_rbo3(c, m);
        }
        c.V1 = mem.ReadU16((c.S1 + 0x2CU));
        c.V0 = 0x00000001U;
        // The step at +0x2C is unsigned, so a value below 2 that is not 1 can only be 0. Step 0
        // and step 1 both reach MoveEntity_rbo3, step 2 fades, and any other value does nothing.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 0x00000002 ? 1 : 0));
        }
        else
        {
            c.V0 = (uint)(((int)c.V1 < 0x00000002 ? 1 : 0));
            if (c.V0 != 0U)
            {
                if (c.V1 != 0U) goto L_801922E4;
            }
            else
            {
                c.V0 = 0x00000002U;
                if (c.V1 != c.V0) goto L_801922E4;
                goto L_801922B8;
            }
            c.A0 = 0x80130000U;
            c.A0 += 0x498U;
            c.RA = 0x8019209CU;
            InitializeEntity_rbo3(c, m);
            c.A0 = 0x00000002U;
            c.V0 = 0x00000001U;
            mem.WriteU8((c.S1 + 0x47U), (byte)c.V0);
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32((c.V0 - 0x3848U));
            c.A1 = 0x00000001U;
            c.RA = 0x801920BCU;
            // Calls the function whose address is stored at 0x8003C7B8 with A0=2 and A1=1. Its low
            // 16 bits, sign-extended, are a record index, and -1 destroys the entity at once.
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 0x00000010;
            c.A0 = (UInt32)((Int32)c.V0 >> 0x00000010);
            c.V0 = 0xFFFFFFFFU;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 0x00000001;
                goto L_801922CC;
            }
            // Shifts and adds form index*0x34; for example index 5 gives 0x80086FEC + 260 =
            // 0x800870F0.
            c.V0 = c.A0 << 0x00000001;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 0x00000002;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 0x00000002;
            c.V1 = 0x80080000U;
            c.V1 += 0x6FECU;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32((c.S1 + 0x34U));
            c.V1 = mem.ReadU16((c.S1 + 0x02U));
            // The index goes to +0x64 and the record address to +0x7C, where later frames and step
            // 2 read it back.
            mem.WriteU32((c.S1 + 0x64U), c.A0);
            c.A0 = 0x00800000U;
            mem.WriteU32((c.S1 + 0x7CU), c.A1);
            c.V0 |= c.A0;
            mem.WriteU32((c.S1 + 0x34U), c.V0);
            // The entity position from +0x02 and +0x06 is copied into two coordinate pairs of the
            // record, at +0x08/+0x0A and +0x14/+0x16.
            mem.WriteU16((c.A1 + 0x14U), (UInt16)c.V1);
            mem.WriteU16((c.A1 + 0x08U), (UInt16)c.V1);
            c.V1 = mem.ReadU16((c.S1 + 0x06U));
            c.V0 = 0x000000FFU;
            mem.WriteU8((c.A1 + 0x04U), (byte)c.V0);
            c.V0 = 0x00000040U;
            mem.WriteU8((c.A1 + 0x05U), (byte)c.V0);
            c.V0 = 0x00000080U;
            mem.WriteU8((c.A1 + 0x06U), (byte)c.V0);
            mem.WriteU8((c.A1 + 0x10U), (byte)0);
            mem.WriteU8((c.A1 + 0x11U), (byte)0);
            mem.WriteU8((c.A1 + 0x12U), (byte)0);
            mem.WriteU16((c.A1 + 0x16U), (UInt16)c.V1);
            mem.WriteU16((c.A1 + 0x0AU), (UInt16)c.V1);
            c.V1 = mem.ReadU16((c.S1 + 0x24U));
            c.V0 = 0x00000033U;
            mem.WriteU16((c.A1 + 0x32U), (UInt16)c.V0);
            mem.WriteU16((c.A1 + 0x26U), (UInt16)c.V1);
            c.V1 = 0x80070000U;
            c.V1 = (UInt32)(Int32)(Int16)mem.ReadU16((c.V1 + 0x33DAU));
            c.V0 = 0x80070000U;
            c.V0 = (UInt32)(Int32)(Int16)mem.ReadU16((c.V0 + 0x33DEU));
            c.A0 = (UInt32)(Int32)(Int16)mem.ReadU16((c.S1 + 0x06U));
            c.A1 = (UInt32)(Int32)(Int16)mem.ReadU16((c.S1 + 0x02U));
            // ratan2 gets the difference from the entity to the halfwords at 0x800733DE (in A0)
            // and 0x800733DA (in A1).
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 0x80192174U;
            SoTN_main.ratan2(c, m);
            c.V1 = c.V0;
            c.V0 = mem.ReadU16((c.S1 + 0x14U));
            // When +0x14 is zero, the angle is clamped to the range -512..512; for example 768
            // becomes 512 and -700 becomes -512.
            if (c.V0 == 0U)
            {
                c.S0 = c.V1;
            }
            else
            {
                c.S0 = c.V1;
                // When +0x14 is nonzero, angles 1..0x5FF become 0x600 and angles -0x5FF..-1 become
                // -0x600, while 0 and larger magnitudes are kept. For example 0x100 becomes 0x600,
                // and 0x800 stays 0x800 because (0x800-1)&0xFFFF is not below 0x5FF.
                c.V0 = c.V1 - 1U;
                c.V0 &= 0xFFFFU;
                c.V0 = (uint)(c.V0 < 0x5FFU ? 1 : 0);
                if (c.V0 == 0U)
                {
                    c.V0 = c.S0 + 0x5FFU;
                }
                else
                {
                    c.V0 = c.S0 + 0x5FFU;
                    c.S0 = 0x00000600U;
                    c.V0 = c.S0 + 0x5FFU;
                }
                c.V0 &= 0xFFFFU;
                c.V0 = (uint)(c.V0 < 0x5FFU ? 1 : 0);
                if (c.V0 == 0U)
                {
                    c.S0 = c.S0 << 0x00000010;
                    goto L_80192148;
                }
                c.S0 = c.S0 << 0x00000010;
                c.S0 = 0xFFFFFA00U;
                goto L_80192144;
            }
            c.V0 = c.V1 << 0x00000010;
            c.V0 = (UInt32)((Int32)c.V0 >> 0x00000010);
            c.V0 = (uint)((int)c.V0 < 0x00000201 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = c.S0 << 0x00000010;
            }
            else
            {
                c.V0 = c.S0 << 0x00000010;
                c.S0 = 0x00000200U;
                c.V0 = c.S0 << 0x00000010;
            }
            c.V0 = (UInt32)((Int32)c.V0 >> 0x00000010);
            c.V0 = (uint)((int)c.V0 < -512 ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.S0 = c.S0 << 0x00000010;
                goto L_80192148;
            }
            c.S0 = c.S0 << 0x00000010;
            c.S0 = 0xFFFFFE00U;
        // The shift here and the arithmetic shift after it sign-extend the chosen angle to 16
        // bits, so 0xFFFFFE00 stays -512.
        L_80192144:
            c.S0 = c.S0 << 0x00000010;
        L_80192148:
            c.S0 = (UInt32)((Int32)c.S0 >> 0x00000010);
            c.A0 = c.S0;
            c.RA = 0x801921FCU;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The cosine and sine are each multiplied by 128 to become the velocities at +0x08 and
            // +0x0C.
            c.V0 = c.V0 << 0x00000007;
            mem.WriteU32((c.S1 + 0x08U), c.V0);
            c.RA = 0x8019220CU;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 0x00000007;
            mem.WriteU32((c.S1 + 0x0CU), c.V0);
        }
        c.RA = 0x8019221CU;
        MoveEntity_rbo3(c, m);
        c.A1 = mem.ReadU32((c.S1 + 0x7CU));
        c.V0 = mem.ReadU16((c.S1 + 0x02U));
        c.A2 = 0x00000000U;
        // The record follows the position that MoveEntity_rbo3 has just updated.
        mem.WriteU16((c.A1 + 0x08U), (UInt16)c.V0);
        c.V0 <<= 0x00000010;
        c.V1 = mem.ReadU16((c.S1 + 0x06U));
        c.A0 = (UInt32)((Int32)c.V0 >> 0x00000010);
        mem.WriteU16((c.A1 + 0x0AU), (UInt16)c.V1);
        c.V1 <<= 0x00000010;
        c.V0 = mem.ReadU32((c.S1 + 0x08U));
        // A2 flags leaving the region only in the direction of travel. A positive X velocity tests
        // x >= 289, and any other tests x < -32; Y is tested the same way and can only set the
        // flag. For example x=300 while moving right sets A2.
        if ((int)c.V0 <= 0)
        {
            c.V1 = (UInt32)((Int32)c.V1 >> 0x00000010);
        }
        else
        {
            c.V1 = (UInt32)((Int32)c.V1 >> 0x00000010);
            c.V0 = (uint)((int)c.A0 < 289 ? 1 : 0);
            c.A2 = c.V0 ^ 1U;
            goto L_8019225C;
        }
        c.V0 = (uint)((int)c.A0 < -32 ? 1 : 0);
        if (c.V0 != 0U) c.A2 = 0x00000001U;
    L_8019225C:
        c.V0 = mem.ReadU32((c.S1 + 0x0CU));
        if ((int)c.V0 <= 0)
        {
            c.V0 = (uint)((int)c.V1 < 289 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 289 ? 1 : 0);
            if (c.V0 != 0U) goto L_80192280;
            c.A2 = 0x00000001U;
            goto L_80192280;
        }
        c.V0 = (uint)((int)c.V1 < -32 ? 1 : 0);
        if (c.V0 != 0U) c.A2 = 0x00000001U;
    L_80192280:
        if (c.A2 == 0U) goto L_801922E4;
        c.V0 = mem.ReadU16((c.S1 + 0x2CU));
        // On leaving, +0x3C is cleared and the step goes up by one, so step 1 moves on to the
        // fade.
        mem.WriteU16((c.S1 + 0x3CU), (UInt16)0);
        c.V0 = c.V0 + 1U;
        mem.WriteU16((c.S1 + 0x2CU), (UInt16)c.V0);
        goto L_801922E4;
    L_801922B8:
        c.A0 = mem.ReadU32((c.S1 + 0x7CU));
        c.A1 = 0x00000010U;
        c.RA = 0x801922C4U;
        // PrimDecreaseBrightness_rbo3 is called on the stored record with 0x10, and the entity is
        // destroyed only once it returns zero.
        PrimDecreaseBrightness_rbo3(c, m);
        if (c.V0 != 0U) goto L_801922E4;
    L_801922CC:
        c.A0 = c.S1;
        c.RA = 0x801922D4U;
        DestroyEntity_rbo3(c, m);
    L_801922E4:
        c.RA = mem.ReadU32((c.SP + 0x18U));
        c.S1 = mem.ReadU32((c.SP + 0x14U));
        c.S0 = mem.ReadU32((c.SP + 0x10U));
        c.SP += 0x00000020U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801922EC(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18U;
        mem.WriteU32((c.SP + 0x10U), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 0x14U), c.RA);
        // InitializeEntity_rbo3 runs only while the step at +0x2C is zero; later calls only
        // refresh the fields below.
        c.V0 = mem.ReadU16((c.S0 + 0x2CU));
        if (c.V0 != 0U) goto L_8019234C;
        c.A0 = 0x80130000U;
        c.A0 += 0x48CU;
        c.RA = 0x8019231CU;
        InitializeEntity_rbo3(c, m);
    L_8019234C:
        c.V0 = mem.ReadU16((c.S0 + 0xFFFFFF46U));
        c.V1 = mem.ReadU16((c.S0 + 0xFFFFFF4AU));
        c.A0 = mem.ReadU16((c.S0 + 0xFFFFFF58U));
        mem.WriteU16((c.S0 + 0x02U), (UInt16)c.V0);
        c.V0 = mem.ReadU8((c.S0 + 0xFFFFFFC9U));
        mem.WriteU16((c.S0 + 0x14U), (UInt16)c.A0);
        // A0 points 0xBC bytes below this entity. The negative offsets read its +0x02, +0x06 and
        // +0x14, which are copied to the same offsets here, and its byte at +0x85.
        c.A0 = c.S0 + 0xFFFFFF44U;
        // +0x3C becomes 1 when that byte is nonzero and 2 otherwise, and +0x06 is written on both
        // paths.
        if (c.V0 != 0U) goto L_80192390; mem.WriteU16((c.S0 + 0x06U), (UInt16)c.V1);
        goto L_80192394;
    L_80192390:
        mem.WriteU16((c.S0 + 0x06U), (UInt16)c.V1);
        c.V0 = 0x00000001U;
        goto L_80192398;
    L_80192394:
        c.V0 = 0x00000002U;
    L_80192398:
        mem.WriteU16((c.S0 + 0x3CU), (UInt16)c.V0);
        // The other entity's +0x56 indexes a byte table at 0x801306B0. That byte picks a 4-byte
        // entry at 0x80130684 + byte*4; for example 3 selects 0x80130690.
        c.V0 = (UInt32)(Int32)(Int16)mem.ReadU16((c.A0 + 0x56U));
        c.At = 0x80130000U;
        c.At += c.V0;
        c.V0 = mem.ReadU8((c.At + 0x6B0U));
        c.V1 = 0x80130000U;
        c.V1 += 0x684U;
        c.V0 = c.V0 << 0x00000002;
        c.V1 = c.V0 + c.V1;
        // The first two entry bytes are sign-extended into +0x10 and +0x12, and the last two are
        // stored as they are in +0x46 and +0x47.
        c.V0 = mem.ReadU8((c.V1 + 0x00000000U));
        c.V1 = c.V1 + 0x00000001U;
        c.V0 = c.V0 << 0x00000018;
        c.V0 = (UInt32)((Int32)c.V0 >> 0x00000018);
        mem.WriteU16((c.S0 + 0x10U), (UInt16)c.V0);
        c.V0 = mem.ReadU8((c.V1 + 0x00000000U));
        c.V1 = c.V1 + 0x00000001U;
        c.V0 = c.V0 << 0x00000018;
        c.V0 = (UInt32)((Int32)c.V0 >> 0x00000018);
        mem.WriteU16((c.S0 + 0x12U), (UInt16)c.V0);
        c.V0 = mem.ReadU8((c.V1 + 0x00000000U));
        mem.WriteU8((c.S0 + 0x46U), (byte)c.V0);
        c.V0 = mem.ReadU8((c.V1 + 0x00000001U));
        mem.WriteU8((c.S0 + 0x47U), (byte)c.V0);
        c.V1 = mem.ReadU16((c.A0 + 0x26U));
        c.V0 = 0x00000017U;
        // This entity destroys itself once the other entity's +0x26 is no longer 0x17, after its
        // fields for this frame are already written.
        if (c.V1 == c.V0) goto L_80192460;
        c.A0 = c.S0;
        c.RA = 0x801923C8U;
        DestroyEntity_rbo3(c, m);
    L_80192460:
        c.RA = mem.ReadU32((c.SP + 0x14U));
        c.S0 = mem.ReadU32((c.SP + 0x10U));
        c.SP += 0x00000018U;
    }
}
