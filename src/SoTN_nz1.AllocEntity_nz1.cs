using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;

public static partial class SoTN_nz1 {
    // Custom hand-written wrapper for AllocEntity_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AllocEntity_nz1(CpuContext c, IMemory m) {
        // Scans slots of 0xBC bytes from A0 up to but not including A1. It returns the first slot
        // whose halfword at +38 is zero, after passing that slot to DestroyEntity_nz1. It returns
        // 0 when no slot is free or when A0 is not below A1.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.S0); // Save S0 to the stack
        // The cursor lives in S0 so that it survives the DestroyEntity_nz1 call. S0 is saved first
        // and restored on both exits.
        c.S0 = c.A0; // S0 = A0 (Move A0 to S0)
        c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0); // Check if S0 < A1 (end of first entity list), if so set V0 = 1
        if (c.V0 == 0) // If V0 == 0, then S0 >= A1, so skip the loop
        {
            // RA is saved on both paths because the shared exit restores it.
            mem.WriteU32(c.SP + 20, c.RA); // Save RA to the stack
        } else {
            mem.WriteU32(c.SP + 20, c.RA); // Save RA to the stack
            do {
                // Polled once per slot so that a long scan still lets pending interrupts run.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 38); // Load the next word into V0 (entity->flags)
                if (c.V0 == 0) // If V0 == 0, the current entity is free for use, so destroy it
                {
                    c.A0 = c.S0; // Arg 1 to DestroyEntity will be the current entity
                    c.RA = 0x801B03BC; // Set the return address to 0x801B03BC
                    SoTN_nz1.DestroyEntity_nz1(c, m);
                    // V0 is set only after the call, since the callee may overwrite it.
                    c.V0 = c.S0; // Move the current entity to V0
                    goto L0; // Skip to the end
                }
                c.S0 = c.S0 + (uint)(short)0xBC; // Add 0xBC to S0 (Move to the next entity) 
                // An A1 that is not a whole number of slots past A0 still ends the scan, because
                // the test is "below", not "equal".
                c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0); // Check if S0 is less than A1 (end of first entity list)
            } while (c.V0 != 0); // If S0 is less than A1, loop again
        }
        c.V0 = 0; // Set V0 to 0
    L0:
        c.RA = mem.ReadU32(c.SP + 20); // Restore RA value from the stack
        c.S0 = mem.ReadU32(c.SP + 16); // Restore S0 value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
    }

    // Custom hand-written wrapper for GetSineScaled_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSineScaled_nz1(CpuContext c, IMemory m) {
        // Reads the halfword table at 0x80180000 + 0x171C using the low byte of A0, so the index
        // wraps every 256 (256 and 0 read the same entry). The entry is multiplied by the low 16
        // bits of A1 taken as signed.
        PSMemory mem = (PSMemory)m;
        c.A0 = c.A0 & 0xFF; // A0 = A0 & 0xFF, only take the bottom 8 bits of A0
        c.A0 = c.A0 << 1; // A0 <<= 1, Each index is an HWORD, so shift left by 1 to get the correct address
        c.At = 0x80180000; // Load the upper 16 bits of our sine array address into AT
        c.At = c.At + c.A0; // Add A0 to AT, at AT is now the final address of the sine value we want
        c.V0 = (uint)(short)mem.ReadU16(c.At + 0x171C); //  Load the correct sine value from the address we just calculated
        c.A1 = c.A1 << 16; //  Shift A1 left by 16 to get the upper 16 bits of A1, A1 = (short)A1
        c.A1 = (uint)((int)c.A1 >> 16); //  Shift A1 right by 16 to get the lower 16 bits of A1, A1 = (short)A1
        // HI and LO both receive the 64-bit product, but V0 gets only the low 32 bits. Example: A1
        // = 0x0001FFFF is taken as -1, which gives the negated entry.
        long product = (long)(int)c.V0 * (long)(int)c.A1; // V0 = V0 * A1, multiply the sine value by A1
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO; // Move the lower 32 bits of the result into V0
        // Returns the sine of A0 scaled by A1
    }

    // Custom hand-written wrapper for GetSine_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSine_nz1(CpuContext c, IMemory m) {
        // Same lookup as GetSineScaled_nz1 without the multiply; the entry is sign-extended into
        // V0.
        PSMemory mem = (PSMemory)m;
        c.A0 = c.A0 & 0xFF; // A0 = A0 & 0xFF, only take the bottom 8 bits of A0
        c.A0 = c.A0 << 1; // A0 <<= 1, Each index is an HWORD, so shift left by 1 to get the correct address
        c.At = 0x80180000; // Load the upper 16 bits of our sine array address into AT
        c.At = c.At + c.A0; // Add A0 to AT, at AT is now the final address of the sine value we want
        c.V0 = (uint)(short)mem.ReadU16(c.At + 0x171C); //  Load the correct sine value from the address we just calculated
        // Returns the sine of A0
    }

    // Custom hand-written wrapper for SetEntityVelocityFromAngle_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_nz1(CpuContext c, IMemory m) {
        // Writes the table entry at the angle times the speed to +8 of g_CurrentEntity. It writes
        // the entry 64 places earlier, a quarter of the 256-entry range, times the same speed to
        // +12.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u; // Increase stack size by 32 bytes
        mem.WriteU32(c.SP + 16, c.S0); // Save S0 to the stack
        // Angle and speed live in S0 and S1 because the calls may overwrite the argument
        // registers; both registers are saved and restored.
        c.S0 = c.A0; // S0 = A0 (Set S0 to the first argument, the angle)
        c.A0 = c.S0 & 0xFF; // A0 = A0 & 0xFF, only take the bottom 8 bits of A0
        mem.WriteU32(c.SP + 20, c.S1); // Save S1 to the stack
        c.S1 = c.A1 << 16; //  Shift A1 left by 16 to get the upper 16 bits of A1
        c.S1 = (uint)((int)c.S1 >> 16); //  Shift A1 ARITHMATIC right by 16 to get the lower 16 bits of A1
        mem.WriteU32(c.SP + 24, c.RA); // Save RA to the stack
        c.A1 = c.S1; //  Move the value in S1 to A1
        c.RA = 0x801B045C; // Set the return address to 0x801B045C (Next instruction)
        SoTN_nz1.GetSineScaled_nz1(c, m); // Call GetSineScaled_nz1, the result of this is automatically stored in V0
        // Example: angle 0x10 reads index 0x10 first and (0x10 - 64) & 0xFF = 0xD0 second.
        c.S0 = c.S0 - 64u; // Subtract 64 from S0, this is needed for the cos() part in the original code
        c.A0 = c.S0 & 0xFF; // Make sure to only take the bottom 8 bits of the new S0 value
        c.V1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        // g_CurrentEntity is read again after each call rather than kept across it.
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.A1 = c.S1; //  Move the value in S1 to A1
        mem.WriteU32(c.V1 + 8, c.V0); // Store the value in V0 as the x velocity (set g_CurrentEntity->velocityX to the calculated sin value)
        c.RA = 0x801B0478; //  Set the next instruction to 0x801B0478
        SoTN_nz1.GetSineScaled_nz1(c, m); // Call GetSineScaled_nz1, the result of this is automatically stored in V0
        c.V1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        mem.WriteU32(c.V1 + 12, c.V0); // Store the value in V0 as the velocity (set g_CurrentEntity->velocityY to the calculated cos value)
        c.RA = mem.ReadU32(c.SP + 24); // Restore RA value from the stack
        c.S1 = mem.ReadU32(c.SP + 20); // Restore S1 value from the stack
        c.S0 = mem.ReadU32(c.SP + 16); // Restore S0 value from the stack
        c.SP = c.SP + 32; // Reset the stack back to where it was before
        // Sets the entity's velocity based on the given angle and speed
    }

    // Custom hand-written wrapper for Ratan2Shifted_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_nz1(CpuContext c, IMemory m) {
        // Calls ratan2 with the arguments swapped (A1 first, A0 second), each cut to a signed
        // 16-bit value, and turns the result into an 8-bit angle.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        // RA must be saved because the ratan2 call overwrites it.
        mem.WriteU32(c.SP + 16, c.RA); // Save RA to the stack (We could skip this, but need to save time somehow!)
        c.A1 = c.A1 << 16; //  Shift A1 left by 16 to get the upper 16 bits of A1
        c.V0 = c.A0 << 16; //  Shift A0 left by 16 to get the upper 16 bits of A0
        c.A0 = (uint)((int)c.A1 >> 16); //  Shift A1 ARITHMATIC right by 16 to get the lower 16 bits of A1
        c.A1 = (uint)((int)c.V0 >> 16); //  Shift A0 ARITHMATIC right by 16 to get the lower 16 bits of A0
        c.RA = 0x801B04BC; // Set the return address to 0x801B04BC (Next instruction)
        SoTN_main.ratan2(c, m); //             Call ratan2, the result of this is automatically stored in V0
        // The arithmetic shift keeps the sign, then adding 64 and masking wraps the value into
        // 0..255. Example: 1024 gives 64 + 64 = 128, and -1024 gives -64 + 64 = 0.
        c.V0 = (uint)((int)c.V0 >> 4); //  Shift V0 ARITHMATIC right by 4 
        c.V0 = c.V0 + 64u; //  Add 64 to V0
        c.V0 = c.V0 & 0xFF; //  Make sure to only take the bottom 8 bits of the new V0 value
        c.RA = mem.ReadU32(c.SP + 16); //  Restore RA value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Returns the ratan2 value of two vectors shifted by 64 to accomodate for the different directions
    }

    // Custom hand-written wrapper for GetAngleBetweenEntitiesShifted_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_nz1(CpuContext c, IMemory m) {
        // Angle from the entity at A0 to the entity at A1, using the halfwords at +2 and +6 as x
        // and y. The 8-bit result comes from whatever is dispatched at 0x801B04A0.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.RA); // Save RA to the stack (We could skip this, but need to save time somehow!)
        c.V0 = mem.ReadU16(c.A1 + 2); //  Load the x position from the pointer in A1
        c.A2 = mem.ReadU16(c.A0 + 2); //  Load the x position position from the pointer in A0
        c.A1 = mem.ReadU16(c.A1 + 6); //  Load the y position from the pointer in A1
        c.V1 = mem.ReadU16(c.A0 + 6); //  Load the y position from the pointer in A0
        c.V0 = c.V0 - c.A2; //  Subtract A2 from V0 and store the result in V0
        c.A1 = c.A1 - c.V1; //  Subtract V1 from A1 and store the result in A1
        // Both differences wrap to signed 16 bits. Example: x 0x0010 minus x 0xFFF0 is 0xFFFF0020
        // before this step and 32 after it.
        c.V0 = c.V0 << 16; // Shift V0 left by 16 to get the upper 16 bits of V0 (probably unneccesary)
        c.A1 = c.A1 << 16; // Shift A1 left by 16 to get the upper 16 bits of A1 (probably unneccesary)
        c.A0 = (uint)((int)c.V0 >> 16); // Shift V0 ARITHMATIC right by 16 to get the lower 16 bits of V0, set that value to A0 (probably unneccesary)
        c.A1 = (uint)((int)c.A1 >> 16); // Shift A1 ARITHMATIC right by 16 to get the lower 16 bits of A1, set that value to A1 (probably unneccesary)
        // The call goes through the dispatcher by address, so whatever is registered at 0x801B04A0
        // runs.
        c.RA = 0x801B050C; // Set the return address to 0x801B050C (Next instruction)
        // C function call to 0x801B04A0 (Ratan2Shifted_nz1)
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B04A0);
        c.V0 = c.V0 & 0xFF; // Make sure to only take the bottom 8 bits of the result of ratan2Shifted (Return)
        c.RA = mem.ReadU32(c.SP + 16); //  Restore RA value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Returns the result of ratan2Shifted
    }

    // Custom hand-written wrapper for GetAnglePointToEntityShifted_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_nz1(CpuContext c, IMemory m) {
        // Angle from g_CurrentEntity to the point (A0, A1). The point minus the entity position,
        // wrapped to signed 16 bits, goes to the same dispatched routine as
        // GetAngleBetweenEntitiesShifted_nz1.
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.RA); // Save RA to the stack (We could skip this, but need to save time somehow!)
        c.V1 = mem.ReadU16(c.V0 + 2); //  Store the x position of g_CurrentEntity in V1
        c.V0 = mem.ReadU16(c.V0 + 6); //  Store the Y position of g_CurrentEntity in V0
        c.A0 = c.A0 - c.V1; //  Subtract V1 from A0, and store the result back in A0
        c.A1 = c.A1 - c.V0; //  Subtract V0 from A1, and store the result back in A1
        c.A0 = c.A0 << 16; // Shift A0 left by 16 to get the upper 16 bits of A0 (probably unneccesary)
        c.A1 = c.A1 << 16; // Shift A1 left by 16 to get the upper 16 bits of A1 (probably unneccesary)
        c.A0 = (uint)((int)c.A0 >> 16); // Shift A0 ARITHMATIC right by 16 to get the lower 16 bits of A0, set that value to A0 (probably unneccesary)
        c.A1 = (uint)((int)c.A1 >> 16); // Shift A1 ARITHMATIC right by 16 to get the lower 16 bits of A1, set that value to A1 (probably unneccesary)           
        c.RA = 0x801B0554; // Set the return address to 0x801B0554 (Next instruction)
        // C function call to 0x801B04A0 (Ratan2Shifted_nz1)
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B04A0);
        c.V0 = c.V0 & 0xFF; // Make sure to only take the bottom 8 bits of the result of ratan2Shifted (Return)
        c.RA = mem.ReadU32(c.SP + 16); //  Restore RA value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Returns the result of ratan2Shifted
    }

    // Custom hand-written wrapper for AdjustValueWithinThreshold_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_nz1(CpuContext c, IMemory m) {
        // Turns the 8-bit angle A1 toward the target A2 by at most A0 steps, taking the short way
        // round the 256-step circle, and returns the new angle masked to 8 bits. Once the
        // remaining gap is no larger than the step it returns the target itself, so repeated calls
        // settle exactly on it.
        c.A3 = c.A1; //  Set A3 to the first argument (Angle1) (Need to preserve this because it's used later on)
        c.T0 = c.A2; //  Set T0 to the second argument (Angle2) (Need to preserve this because it's used later on)
        c.A2 = c.A2 - c.A1; //  Subtract A1 from A2, and store the result in A2
        // Shifting left by 24 keeps only the low byte, so the direction comes from bit 7 of the
        // difference: gaps of 0..127 turn forward and 128..255 turn backward. A gap of exactly 128
        // is taken backward.
        c.V0 = c.A2 << 24; //  Shift A2 left by 24 to get the upper 24 bits of A2, set that value to V0
        if ((int)c.V0 >= 0) // If V0 is greater than or equal to 0, skip the next instruction
        {
            c.A1 = c.A2; //  The difference between the angles was above 127(ish) so we set A1 to that value instead
        } else // Otherwise, V0 was < 0!
        {
            c.A1 = c.A2; //  Set A1 to the difference between the angles
            // Negating and later masking gives the gap measured the other way round.
            c.V0 = 0u - c.A2; //  We then create a negative version of the difference
            goto L0; // Branch to L0
        }
        c.V0 = c.A1; //  Move the value in A1 to V0
        L0: //  (Angle Abs) This is just the absolute value of our angle difference!
        c.V1 = c.V0 & 0xFF; //  Take the bottom 8 bits of V0 for comparison later, save the new value to V1
        c.V0 = c.A0 & 0xFF; //  Take the bottom 8 bits of A0, Move that to V0
        // Both sides are compared as unsigned bytes. A step of 0 never moves the angle, and a step
        // of 128 or more always snaps straight to the target.
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); // Check if V0 is less than V1 (the bottom 8 bits of our angle differences' absolute value), if so set V0 to 1; Else, set it to 0;
        if (c.V0 == 0) // If V0 is equal to 0, skip the next instruction (step MIGHT be greater than our absolute value)
        {
            c.V0 = c.A1 << 24; //  Shift A1 left by 24 to get the upper 24 bits (MIGHT be negative or positive)
        } else //  Otherwise, V0 is NOT 0, so it's less than, and so we just need to take the T0 value
        {
            c.V0 = c.A1 << 24; //  Move the value in A1 to V0 (MIGHT be negative or positive)
            if ((int)c.V0 >= 0) // If V0 (what was A1) is greater than or equal to 0, skip the next instruction
            {
                c.V0 = c.A3 + c.A0; //  The top half of A1 was Positive, Add the value of A0 to A3, and store the result in V0
            } else //  Otherwise, V0 (what was A1) is less than, or equal to 0
            {
                c.V0 = c.A3 + c.A0; //  Add the value of A0 to A3, and store that result in V0
                // Backward direction: the step is subtracted instead of added.
                c.V0 = c.A3 - c.A0; //  Our value of A0 must be very small, so instead of it being a large negative number, it becomes a small one!??? Subtract A0 from A3, and overwrite V0 with the new result
            }
            c.V0 = c.V0 & 0xFF; //  Make sure to only take the bottom 8 bits of the new V0 value
            return; // Return
        }
        c.V0 = c.T0 & 0xFF; //  Take the bottom 8 bits of T0 and store that value in V0
        // Returns a new angle within the original threshold
    }

    // Custom hand-written wrapper for UnkEntityFunc0_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_nz1(CpuContext c, IMemory m) {
        // Velocity from a 16-bit angle in A0 and a signed 16-bit speed in A1. rcos(angle) * speed
        // / 16 goes to +8 of g_CurrentEntity and rsin(angle) * speed / 16 goes to +12.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u; // Increase stack size by 32 bytes
        mem.WriteU32(c.SP + 16, c.S0); // Save S0 to the stack
        c.S0 = c.A1; //  Set S0 to the second argument (Steps)
        mem.WriteU32(c.SP + 20, c.S1); // Save S1 to the stack
        c.S1 = c.A0 & 0xFFFF; //  Take the bottom 16 bits of A1, and store the result in S1
        mem.WriteU32(c.SP + 24, c.RA); // Save RA to the stack
        c.A0 = c.S1; //  Move the value in S1 to A0
        c.RA = 0x801B05E0; // Set the return address to 0x801B05E0 (Next instruction)
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16; //  Shift S0 left by 16 to get the upper 16 bits of S0
        c.S0 = (uint)((int)c.S0 >> 16); //  Shift S0 ARITHMATIC right by 16 to get the lower 16 bits of S0
        long product = (long)(int)c.V0 * (long)(int)c.S0; //  Multiply the value in V0 by the value in S0, and store the result in V0
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.V0 = c.LO; //  Store the result of the multiplication in V0
        if ((int)c.V0 >= 0) // If V0 is greater than or equal to 0, skip the next instruction
        {
            // A0 is reloaded from S1 because rcos may overwrite it, and rsin needs the same angle.
            c.A0 = c.S1; //  Move the value in S1 to A0
        } else // Otherwise the value in V0 is less than 0
        {
            c.A0 = c.S1; //  Move the value in S1 to A0
            // Adding 15 to a negative product before the arithmetic shift makes the divide by 16
            // round toward zero. Example: -17 becomes -1, where a plain shift would give -2.
            // Positive products are shifted as they are.
            c.V0 = c.V0 + 0xF; //  Add 0xF to V0, alter the result in V0
        }
        c.V0 = (uint)((int)c.V0 >> 4); //  Shift V0 ARITHMATIC right by 4 (why???)
        mem.WriteU32(c.V1 + 8, c.V0); //  Store that result back as the g_CurrentEntity's x velocity
        c.RA = 0x801B0610; // Set the return address to 0x801B0610 (Next instruction) (!!! DELAY SLOT !!!)
        SoTN_main.rsin(c, m);
        long product2 = (long)(int)c.V0 * (long)(int)c.S0; //  Multiply the value in V0 by the value in S0, and store the result in V0
        c.LO = (uint)product2;
        c.HI = (uint)(product2 >> 32);
        c.V1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.V0 = c.LO; //  Store the result of the multiplication in V0
        if ((int)c.V0 < 0) // If V0 is less than 0, skip the next instruction
        {
            c.V0 = c.V0 + 0xF; //  Add 0xF to V0, alter the result in V0
        }
        c.V0 = (uint)((int)c.V0 >> 4); //  Shift V0 ARITHMATIC right by 4 (why???)
        mem.WriteU32(c.V1 + 12, c.V0); //  Store that result back as the g_CurrentEntity's y velocity
        c.RA = mem.ReadU32(c.SP + 24); // Restore RA value from the stack
        c.S1 = mem.ReadU32(c.SP + 20); // Restore S1 value from the stack
        c.S0 = mem.ReadU32(c.SP + 16); // Restore S0 value from the stack
        c.SP = c.SP + 32; // Reset the stack back to where it was before
        // Sets the g_CurrentEntity's velocity based on the angle (in A0) and the steps (in A1)
    }

    // Custom hand-written wrapper for Ratan2_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2_nz1(CpuContext c, IMemory m) {
        // Same argument swap as Ratan2Shifted_nz1, but the raw ratan2 result is returned masked to
        // 16 bits, with no shift or offset.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.RA); // Save RA to the stack (We could skip this, but need to save time somehow!)
        c.A1 = c.A1 << 16; //  Shift A1 left by 16 to get the upper 16 bits of A1
        c.V0 = c.A0 << 16; //  Shift A0 left by 16 to get the upper 16 bits of A0
        c.A0 = (uint)((int)c.A1 >> 16); //  Shift A1 ARITHMATIC right by 16 to get the lower 16 bits of A1
        c.A1 = (uint)((int)c.V0 >> 16); //  Shift A0 ARITHMATIC right by 16 to get the lower 16 bits of A0
        c.RA = 0x801B0668; // Set the return address to 0x801B0668 (Next instruction)
        SoTN_main.ratan2(c, m); //             Call ratan2, the result of this is automatically stored in V0
        c.V0 = c.V0 & 0xFFFF; //  Take the bottom 16 bits of V0 (Return)
        c.RA = mem.ReadU32(c.SP + 16); //  Restore RA value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Returns the ratan2 value of two vectors
    }

    // Custom hand-written wrapper for GetAngleBetweenEntities_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_nz1(CpuContext c, IMemory m) {
        // Positions are read sign-extended and the differences are not cut to 16 bits before
        // ratan2. The y difference goes first in A0 and the x difference second.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.RA); // Save RA to the stack (We could skip this, but need to save time somehow!)
        c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2); //  Load the x position from the pointer in A1
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6); //  Load the y position from the pointer in A1
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6); //  Load the y position position from the pointer in A0
        c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2); //  Load the x position position from the pointer in A0
        c.A0 = c.V1 - c.V0; //  Subtract the value in V0 from the value in V1, and store the result in A0
        c.A1 = c.A2 - c.A1; //  Subtract the value in A1 from the value in A2, and store the result in A1
        c.RA = 0x801B06A0; // Set the return address to 0x801B06A0 (Next instruction)
        SoTN_main.ratan2(c, m); //             Call ratan2() with the difference in X and Y as A0 and A1
        c.V0 = c.V0 & 0xFFFF; //  Take the bottom 16 bits of the result of ratan2
        c.RA = mem.ReadU32(c.SP + 16); //  Restore RA value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Returns the angle between two entities
    }

    // Custom hand-written wrapper for GetAnglePointToEntity_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_nz1(CpuContext c, IMemory m) {
        // The point (A0, A1) minus g_CurrentEntity's position goes to ratan2, y difference in A0
        // and x in A1, both wrapped to signed 16 bits. The result is masked to 16 bits.
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.RA); // Save RA to the stack (We could skip this, but need to save time somehow!)
        c.V1 = mem.ReadU16(c.V0 + 2); //  Load the x position of g_CurrentEntity
        c.A2 = mem.ReadU16(c.V0 + 6); //  Load the y position of g_CurrentEntity
        c.V0 = c.A0 - c.V1; //  Subtract the value in V1 (x) from the value in A0 (x arg1), and store the result in V0
        c.A0 = c.A1 - c.A2; //  Subtract the value in A2 (y) from the value in A1 (y arg2), and store the result in A0
        c.A0 = c.A0 << 16; //  Shift A0 left by 16 to get the upper 16 bits of A0 (probably unneccesary)
        c.V0 = c.V0 << 16; //  Shift V0 left by 16 to get the upper 16 bits of V0 (probably unneccesary)
        c.A0 = (uint)((int)c.A0 >> 16); // Shift A0 ARITHMATIC right by 16 to get the lower 16 bits of A0, set that value to A0 (probably unneccesary)
        c.A1 = (uint)((int)c.V0 >> 16); // Shift V0 ARITHMATIC right by 16 to get the lower 16 bits of V0, set that value to A1 (probably unneccesary)
        c.RA = 0x801B06E8; // Set the return address to 0x801B06E8 (Next instruction)
        SoTN_main.ratan2(c, m); //             Call ratan2() with V0 and A2 as A0 and A1
        c.V0 = c.V0 & 0xFFFF; //  Take the bottom 16 bits of the result of ratan2
        c.RA = mem.ReadU32(c.SP + 16); //  Restore RA value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Returns the angle between a given point and our current entity
    }

    // Custom hand-written wrapper for GetNormalizedAngle_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_nz1(CpuContext c, IMemory m) {
        // Same turning rule as AdjustValueWithinThreshold_nz1, but the difference is read with bit
        // 0x800 marking the backward half, and inputs and result are kept to 16 bits.
        c.A3 = c.A1; //  Set A3 to the first argument (Angle1) (Need to preserve this because it's used later on)
        c.T0 = c.A2; //  Set T0 to the second argument (Angle2) (Need to preserve this because it's used later on)
        c.A2 = c.A2 - c.A1; //  Subtract A1 from A2, and store the result in A2
        c.V0 = c.A2 & 0x0800; //  Check to see if the 11th bit of A2 is set, and store that value in V0
        if (c.V0 == 0) // If V0 is equal to 0, skip the next instruction (A2 is >= A0)
        {
            c.A1 = c.A2; //  The difference between the angles was below 2048 so we set A1 to that value instead
        } else // Otherwise, V0 was < 0!
        {
            c.A1 = c.A2; //  Set A1 to the difference between the angles
            c.V0 = 0x0800; //  Set V0 to 0x0800 (2048)
            // (0x800 - d) & 0x7FF equals the size of a backward gap below 0x800. Example: current
            // 0x100, target 0x0F0 gives d = -0x10 and a gap of 0x10. A step of 8 then returns
            // 0x0F8, and a step of 0x10 or more returns 0x0F0.
            c.V0 = c.V0 - c.A2; //  Subtract A2 from V0 and store the result in V0
            c.V0 = c.V0 & 0x7FF; //  Take the lower 11 bits of V0
            goto L0; // Branch to L0
        }
        c.V0 = c.A1; //  Move the value in A1 to V0
        L0: //  (Angle Abs) This is just the absolute value of our angle difference!
        c.V1 = c.V0 & 0xFFFF; //  Clear the upper 16 bits, only use the lower 16 bits from V0
        c.V0 = c.A0 & 0xFFFF; //  Make sure A0 is also only the lower 16 bits of its original value...
        // Unsigned 16-bit compare, so a gap equal to the step snaps to the target.
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); // Check if V0 is less than V1 (the bottom 8 bits of our angle differences' absolute value), if so set V0 to 1; Else, set it to 0;
        if (c.V0 == 0) // If V0 is equal to 0, skip the next instruction (step MIGHT be greater than our absolute value)
        {
            c.V0 = c.A1 & 0x0800; //  Check to see if the 11th bit of A1 is set, and store that value in V0
        } else //  Otherwise, V0 is NOT 0, so it's less than, and so we just need to take the T0 value
        {
            c.V0 = c.A1 & 0x0800; //  Apply the same action as above to V0 (keeping the new carry flag value)
            if (c.V0 == 0) // If V0 is equal to 0, skip the next instruction (A1 is Positive)
            {
                c.V0 = c.A3 + c.A0; //  The top half of A1 was Positive, Add the value of A0 to A3, and store the result in V0
            } else //  Otherwise, V0 (what was A1) is less than, or equal to 0
            {
                c.V0 = c.A3 + c.A0; //  Add the value of A0 to A3, and store that result in V0
                c.V0 = c.A3 - c.A0; //  Our value of A0 must be very small, so instead of it being a large negative number, it becomes a small one!??? Subtract A0 from A3, and overwrite V0 with the new result
            }
            // The result is masked only to 16 bits, not 12. Example: current 0x004, target 0xFF0,
            // step 8 gives a backward gap of 0x14 and a result of 0xFFFC.
            c.V0 = c.V0 & 0xFFFF; //  Make sure to only take the bottom 16 bits of the new V0 value
            return; // Return
        }
        c.V0 = c.T0 & 0xFFFF; //  Take the bottom 16 bits of T0 and store that value in V0
        // Returns a new angle within the original threshold
    }

    // Custom hand-written wrapper for SetStep_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetStep_nz1(CpuContext c, IMemory m) {
        // Sets the step at +0x2C from the low byte of A0, so step 0x101 is stored as 1. It also
        // clears the substep at +0x2E and the halfwords at +0x50 and +0x52, so every step change
        // starts with them at zero.
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.A0 = c.A0 & 0xFF; // Make sure to only take the bottom 8 bits of A0
        mem.WriteU16(c.V0 + 0x2C, (ushort)(c.A0 & 0xFFFF)); //  Store A0 in the g_CurrentEntity's step offset (0x2C) (A0 is the only arg)
        mem.WriteU16(c.V0 + 0x2E, 0); //  Store 0 in the g_CurrentEntity's substep offset (0x2E)
        mem.WriteU16(c.V0 + 0x50, 0); //  Store 0 in the g_CurrentEntity's params offset (0x50)
        mem.WriteU16(c.V0 + 0x52, 0); //  Store 0 in the g_CurrentEntity's second params offset (0x52)
        // Sets the g_CurrentEntity's step to the value in A0, the only argument
    }

    // Custom hand-written wrapper for SetSubStep_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSubStep_nz1(CpuContext c, IMemory m) {
        // Like SetStep_nz1 but for the substep only: +0x2C is left as it is, while +0x50 and +0x52
        // are cleared.
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.A0 = c.A0 & 0xFF; // Make sure to only take the bottom 8 bits of A0
        mem.WriteU16(c.V0 + 0x2E, (ushort)(c.A0 & 0xFFFF)); //  Store A0 in the g_CurrentEntity's sub step offset (0x2E)
        mem.WriteU16(c.V0 + 0x50, 0); //  Store 0 in the g_CurrentEntity's params offset (0x50)
        mem.WriteU16(c.V0 + 0x52, 0); //  Store 0 in the g_CurrentEntity's second params offset (0x52)
        // Sets the g_CurrentEntity's sub step to the value in A0, the only argument
    }

    // Custom hand-written wrapper for EntityExplosionSpawn_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_nz1(CpuContext c, IMemory m) {
        // Turns g_CurrentEntity into an explosion of type A0, first playing the positional sound
        // A1 if its low 16 bits are nonzero. Type 0x00FF instead destroys g_CurrentEntity, and no
        // fields are set on that path.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u; // Increase stack size by 24 bytes
        mem.WriteU32(c.SP + 16, c.S0); // Save S0 to the stack
        // The type is kept in S0 because the sound call may overwrite A0.
        c.S0 = c.A0; //  Set S0 to the first argument (Explosion Type)
        c.A0 = c.A1 & 0xFFFF; //  Take the bottom 16 bits of A1, and store the result in A0
        if (c.A0 == 0) // If A0 is equal to 0, skip the next instruction
        {
            mem.WriteU32(c.SP + 20, c.RA); // Save RA to the stack
        } else // Otherwise, A0 is not 0
        {
            mem.WriteU32(c.SP + 20, c.RA); // Save RA to the stack
            c.RA = 0x801B07B8; // Set the return address to 0x801B07B8 (Next instruction) (!!! DELAY SLOT !!!)
            SoTN_nz1.PlaySfxPositional_nz1(c, m);
        }
        c.V1 = c.S0 & 0xFFFF; //  Take the bottom 16 bits of S0 (The explosion type argument)
        // Only the low 16 bits are compared, so 0x10FF is kept as a type rather than destroyed.
        c.V0 = 255; //  Set V0 to 255 (the maximum value, used in the case that an invalid type is given)
        if (c.V1 != c.V0) // If V1 is not equal to 255, skip the next instruction
        {
            // This 2 is written to +0x26 below; the destroy path does not use it.
            c.V0 = 2; //  Set V0 to 2
        } else // Otherwise, V1 is 255, so an invalid type was given (Destroy the entity)
        {
            c.V0 = 2; //  Set V0 to 2
            c.A0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
            c.A0 = mem.ReadU32(c.A0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
            c.RA = 0x801B07D8; // Set the return address to 0x801B07D8 (Next instruction)
            SoTN_nz1.DestroyEntity_nz1(c, m); //  Destroy the entity
            goto L0; //  Branch to L0
        }
        c.V1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.V1 = mem.ReadU32(c.V1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        mem.WriteU8(c.V1 + 0x19, 0); //  Set the entities rotation to 0 (explosions do not rotate)
        c.A0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        mem.WriteU16(c.V1 + 0x26, (ushort)(c.V0 & 0xFFFF)); //  Set the entity's flag offset to 2
        c.V0 = 0x801B0000; // Load the upper 16 bits of the explosion function's address
        c.V0 = c.V0 + 0x1DB0; // Add the lower 16 bits to get the explosion function's address
        // The address 0x801B1DB0 is stored at +0x28, and step and substep at +0x2C and +0x2E are
        // cleared after the other fields.
        mem.WriteU32(c.V1 + 0x28, c.V0); //  Store the specialized explosion function address in the entity's functionPtr offset
        mem.WriteU16(c.V1 + 0x30, (ushort)(c.S0 & 0xFFFF)); //  Store the explosion type in the entity's drawMode offset
        mem.WriteU16(c.V1 + 0x56, 0); //  Store 0 in the entity's params offset
        // Written through A0, which holds the same g_CurrentEntity pointer as V1.
        mem.WriteU16(c.A0 + 0x2C, 0); //  Set the entity's step to 0
        mem.WriteU16(c.A0 + 0x2E, 0); //  Set the entity's substep to 0
        L0: // Destroy exit point
        c.RA = mem.ReadU32(c.SP + 20); // Restore RA value from the stack
        c.S0 = mem.ReadU32(c.SP + 16); // Restore S0 value from the stack
        c.SP = c.SP + 24; // Reset the stack back to where it was before
        // Spawns an explosion entity at the entity's position
    }

    // Custom hand-written wrapper for InitializeEntity_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeEntity_nz1(CpuContext c, IMemory m) {
        // A0 points to a definition of at least five halfwords. The first three go to +0x54, +0x56
        // and +0x5A, and the fourth goes to +0x16. The fifth goes to +0x3A and also selects a
        // record from the table whose address is stored at 0x80040000 - 0x37F8.
        PSMemory mem = (PSMemory)m;
        c.A1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.V0 = mem.ReadU16(c.A0); //  Load the first entity argument from the pointer in A0
        c.A0 = c.A0 + 2u; //  Move the pointer to the next word
        mem.WriteU16(c.A1 + 0x54, (ushort)(c.V0 & 0xFFFF)); //  Store the first entity argument in the g_CurrentEntity's params offset (0x54)
        c.V0 = mem.ReadU16(c.A0); //  Load the second entity argument from the pointer in A0
        c.A0 = c.A0 + 2u; //  Move the pointer to the next word
        mem.WriteU16(c.A1 + 0x56, (ushort)(c.V0 & 0xFFFF)); //  Store the second entity argument in the g_CurrentEntity's offset 0x56
        c.V0 = mem.ReadU16(c.A0); //  Load the third entity argument from the pointer in A0
        c.A0 = c.A0 + 2u; //  Move the pointer to the next word
        mem.WriteU16(c.A1 + 0x5A, (ushort)(c.V0 & 0xFFFF)); //  Store the third entity argument in the g_CurrentEntity's offset 0x5A
        c.V0 = mem.ReadU16(c.A0);
        mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0 & 0xFFFF)); //  Store the function params in the g_CurrentEntity's function param offset (0x16)
        c.V1 = mem.ReadU16(c.A0 + 2); //  Store the animation set in V1
        // The record offset is index * 5 * 8 = index * 40 bytes. Example: index 3 gives 3 << 2 =
        // 12, plus 3 = 15, times 8 = 120.
        c.V0 = c.V1 << 2; //  Shift V1 left by 2 (How animation set and animation index are combined), store the result in V0
        c.V0 = c.V0 + c.V1; //  Add V0 to V1, and store the result in V0
        mem.WriteU16(c.A1 + 0x3A, (ushort)(c.V1 & 0xFFFF)); // Store the animation set in the g_CurrentEntity's animation set offset (0x3A)
        c.V1 = 0x80040000; // Load the upper 16 bits of AnimationFrame to V1
        c.V1 = mem.ReadU32(c.V1 - 0x37F8); // Subtract 0x37F8 and dereference that address to get AnimationFrame into V1
        c.V0 = c.V0 << 3; //  Shift V0 left by 3 (How animation set and animation index are combined)
        c.V0 = c.V0 + c.V1; //  Add V0 to V1, and store the result in V0
        // Fields copied from the record are the halfwords at +4, +6, +8 and +12, the bytes at +34
        // and +35, and the word at +36.
        c.V1 = mem.ReadU16(c.V0 + 4); //  Load the animation duration from the animation frame in the database at V0
        mem.WriteU16(c.A1 + 0x3E, (ushort)(c.V1 & 0xFFFF)); //  Set the g_CurrentEntity's Animation Duration to V1
        c.V1 = mem.ReadU16(c.V0 + 6); //  Load the animation flipX from the animation frame in the database at V0
        mem.WriteU16(c.A1 + 0x40, (ushort)(c.V1 & 0xFFFF)); //  Set the g_CurrentEntity's Animation flipX to V1
        c.V1 = mem.ReadU16(c.V0 + 8); //  Load the animation pose from the animation frame in the database at V0
        mem.WriteU16(c.A1 + 0x42, (ushort)(c.V1 & 0xFFFF)); //  Set the g_CurrentEntity's Animation pose to V1
        c.V1 = mem.ReadU16(c.V0 + 12); //  Load the animation sec/pose from the animation frame in the database at V0
        mem.WriteU16(c.A1 + 0x3C, (ushort)(c.V1 & 0xFFFF)); //  Set the g_CurrentEntity's Animation sec/pose to V1
        c.V1 = mem.ReadU8(c.V0 + 34); //  Load the animation rects from the animation frame in the database at V0, save in V1
        mem.WriteU8(c.A1 + 0x46, (byte)(c.V1 & 0xFF)); //  Set the g_CurrentEntity's animationRectsX to V1
        // A0 is reused for g_CurrentEntity here, since the definition pointer is no longer needed.
        c.A0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.V1 = mem.ReadU8(c.V0 + 35); //  Load the animation rects from the animation frame in the database at V0, save in V1
        mem.WriteU8(c.A0 + 0x47, (byte)(c.V1 & 0xFF)); //  Set the g_CurrentEntity's animationRectsY to V1
        c.A0 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.A0 = mem.ReadU32(c.A0 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.V0 = mem.ReadU32(c.V0 + 36); //  Load the animation rects from the animation frame in the database at V0
        mem.WriteU32(c.A0 + 0x34, c.V0); //  Set the g_CurrentEntity's entityRectsPtr to V0
        c.V0 = mem.ReadU16(c.A0 + 0x2C); //  Load V0 from the g_CurrentEntity's step offset (0x2C)
        c.V1 = mem.ReadU16(c.A0 + 0x24); //  Load V1 from the g_CurrentEntity's entityRoomIndex offset (0x24)
        mem.WriteU16(c.A0 + 0x10, 0); //  Store 0 in the g_CurrentEntity's xSpeed offset (0x10)
        mem.WriteU16(c.A0 + 0x12, 0); //  Store 0 in the g_CurrentEntity's ySpeed offset (0x12)
        mem.WriteU16(c.A0 + 0x2E, 0); //  Store 0 in the g_CurrentEntity's substep offset (0x2E)
        // The step at +0x2C always advances by one from its current value, so an entity at step 0
        // leaves at step 1. Halfwords +0x10 and +0x12 and the substep are cleared.
        c.V0 = c.V0 + 1u; //  Increment V0
        // +0x24 is filled only when it is zero; a nonzero value is kept.
        if (c.V1 != 0) // If V1 is not equal to 0, skip the next two instructions (V1 is not different from the room index,)
        {
            mem.WriteU16(c.A0 + 0x2C, (ushort)(c.V0 & 0xFFFF)); //  Store V0 in the g_CurrentEntity's step offset (0x2C)
            return; //  Exit
        }
        mem.WriteU16(c.A0 + 0x2C, (ushort)(c.V0 & 0xFFFF)); //  Store V0 in the g_CurrentEntity's step offset (0x2C)
        c.V0 = 0x80090000; // Load the upper 16 bits of the zone entity spawn index address into V0
        c.V0 = mem.ReadU16(c.V0 + 0x7408); //  Load the zone entity spawn index, save in V0
        // Example: 20 at 0x80097408 stores 8. Values below 12 wrap in the 16-bit store, so 5
        // stores 0xFFF9.
        c.V0 = c.V0 - 12u; //  Subtract 12 from V0
        mem.WriteU16(c.A0 + 0x24, (ushort)(c.V0 & 0xFFFF)); //  Store V0 in the g_CurrentEntity's entityRoomIndex offset (0x24)
        // Sets the g_CurrentEntity up according to the given animation set, and the first three params
    }

    // Custom hand-written wrapper for EntityDummy_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDummy_nz1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.A0 + 0x2C); //  Load the step from the entity struct A0 (should be g_CurrentEntity)
        // Nonzero steps are left alone, so repeated calls stop at step 1.
        if (c.V0 == 0) // If V0 is equal to 0, skip the next two instructions
        {
            c.V0 = mem.ReadU16(c.A0 + 0x2C); //  Load the step from the entity struct A0 (should be g_CurrentEntity)
            c.V0 = c.V0 + 1u; //  Increment V0
            mem.WriteU16(c.A0 + 0x2C, (ushort)(c.V0 & 0xFFFF)); //  Store the result in the entity struct A0 (should be g_CurrentEntity)
        }
        // General function for generic entities. Checks if step (offset 0x2C) is 0, and if it is, increments it!
    }

    // Custom hand-written wrapper for UnkCollisionFunc_nz1
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_nz1(CpuContext c, IMemory m) {
        // Walks a list of (x offset, y offset) halfword pairs at A0, A1 entries long, and probes
        // the map at each point through the function whose address is stored at 0x80040000 -
        // 0x3844. It returns 2 when a probe reports bit 0x2 in the word left at SP+16 (subject to
        // the 0x8000 rule below). It returns 0 when a positive count of probes all come back
        // without that bit.
        PSMemory mem = (PSMemory)m;
        c.V0 = c.A1; //  Set V0 to A1
        c.A1 = 0x80070000; // Load the upper 16 bits of the address of g_CurrentEntity
        c.A1 = mem.ReadU32(c.A1 - 0x3C48); // Add the lower 16 bits and dereference that address to get g_CurrentEntity
        c.SP = c.SP - 88u; // Increase stack size by 88 bytes
        mem.WriteU32(c.SP + 80, c.RA); // Save RA to the stack
        mem.WriteU32(c.SP + 76, c.S5); // Save S5 to the stack
        mem.WriteU32(c.SP + 72, c.S4); // Save S4 to the stack
        mem.WriteU32(c.SP + 68, c.S3); // Save S3 to the stack
        mem.WriteU32(c.SP + 64, c.S2); // Save S2 to the stack
        mem.WriteU32(c.SP + 60, c.S1); // Save S1 to the stack
        mem.WriteU32(c.SP + 56, c.S0); // Save S0 to the stack
        // The sign of the word at +8 of g_CurrentEntity decides which way the x offsets go: a
        // negative word adds them, a positive one subtracts them.
        c.S4 = mem.ReadU32(c.A1 + 8); //  Load the word at offset 8 of g_CurrentEntity into S4
        if (c.S4 == 0) // If S4 is equal to 0, skip the next instruction
        {
            c.S0 = c.A0; //  Set S0 to the A0 argument (Entity)
        } else // Otherwise S4 is not 0 (Non-zero rectangle information is used, this is a list of several rectangle values indexed by animation frame!)
        {
            c.S0 = c.A0; //  Set S0 to the A0 argument (Entity)
            c.V0 = c.V0 << 16; //  Shift V0 left by 16 bits
            c.V0 = (uint)((int)c.V0 >> 16); //  Shift V0 ARITHMATIC right by 16 bits
            c.S1 = mem.ReadU16(c.A1 + 2); //  Load the entity x from the g_CurrentEntity
            c.S3 = mem.ReadU16(c.A1 + 6); //  Load the entity y from the g_CurrentEntity
            // The count is the low 16 bits of A1 taken as signed, so 0 or a value such as 0xFFFF
            // (-1) runs no probe and returns 0.
            if ((int)c.V0 <= 0) // If V0 is less than or equal to 0, skip the following 21 instructions
            {
                c.S2 = 0u; //  Set S2 to 0, start of loop counter (do-while loop)
            } else // Otherwise V0 is greater than 0 (0 indexed list of arguments, loop until V0 is exausted)
            {
                c.S2 = 0u; //  Set S2 to 0, this is our start of loop counter (do-while loop)
                c.S5 = c.V0; //  Set S5 to the value in V0 (End of loop counter)
                do // DO WHILE loop (loop through the available rectangle arguments)
                {
                    // Polled once per probe so that a long list still lets pending interrupts run.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0) // If S4 is < 0, skip the following 5 instructions (S4 is negative, so the rectangle data is flipped to the left) 
                    {
                        c.V0 = mem.ReadU16(c.S0); //  Load the first six pointers in a list from the si entity in S0
                        // Each entry is 4 bytes: the pointer steps 2 past the x offset here and 2
                        // past the y offset after the call.
                        c.S0 = c.S0 + 2u; //  Move the S0 pointer to the next two words (adding 4 to the address each time)
                        c.V0 = c.S1 + c.V0; //  Add the value in V0 to the entities x position, and store in V0
                    } else // Otherwise S4 is positive, so the rectangle data is flipped to the right!
                    {
                        c.V0 = mem.ReadU16(c.S0); //  Load the first six pointers in a list from the si entity in S0
                        c.S0 = c.S0 + 2u; //  Move the S0 pointer to the next two words (adding 4 to the address each time)
                        c.V0 = c.S1 - c.V0; //  Subtract the value in V0 from the entities x position, and store in V0
                    }
                    // Offsets accumulate: S1 and S3 carry the last probe point rather than the
                    // entity position, so each pair is relative to the previous probe. With x 100,
                    // a positive word at +8 and pairs (8, 0), (8, 4), the probes land at x 92 and
                    // then x 84, and y rises by 4 only on the second.
                    c.S1 = c.V0; //  Store the result in S1 (Our collision check x)
                    c.A0 = c.S1 << 16; //  Move S1 to A0, shift them 16 bits left (keeps the sign bit?)
                    c.A0 = (uint)((int)c.A0 >> 16); //  Move A0 ARITHMATIC right by 16 bits
                    // The probe gets x and y sign-extended from 16 bits, an out-area at SP+16 in
                    // this frame, and 0 in A3. That area lies below the saved registers at SP+56,
                    // so enlarging it means moving them.
                    c.A2 = c.SP + 16; //  Set A2 to (sp + 16), top of our stack
                    c.A3 = 0u; //  Set A3 to 0, the last argument of our function
                    c.A1 = mem.ReadU16(c.S0); //  Load half a word from the entity in S0 entity into A1
                    c.V0 = 0x80040000; //  Load the upper 16 bits of the collision function pointer's address into V0
                    c.V0 = mem.ReadU32(c.V0 - 0x3844); //  Load the collision function pointer
                    c.A1 = c.S3 + c.A1; //  Add the value in S3 (the entity y) to the value in A1, and store the result in A1
                    c.S3 = c.A1; //  Set S3 to A1 (Our collision check y)
                    c.A1 = c.A1 << 16; //  Shift A1 to her 16 bits
                    c.A1 = (uint)((int)c.A1 >> 16); //  Right shift A1 by 16 bits arithmatically
                    c.RA = 0x801B0A00; //  Set the return address to 0x801B0A00 (the next instruction) (function return)
                    // Call the collision function through the pointer in V0
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Only the first word of the out-area is read back after the call.
                    c.V1 = mem.ReadU32(c.SP + 16); //  Put the value at (sp + 16) into V1
                    c.V0 = c.V1 & 0x2; //  And Bitwise V1 with 0x2, store the result in V0
                    if (c.V0 == 0) // If V0 is equal to 0, skip the following 8 instructions
                    {
                        c.S0 = c.S0 + 2u; //  Move the pointer up by 2 (to get the next x position)
                    } else // Otherwise V0 is not equal to 0 (we collided with a wall?!???)
                    {
                        c.S0 = c.S0 + 2u; //  Move the pointer up by 2 (to get the next x position)
                        // A hit that also has bit 0x8000 set is passed over when it comes from the
                        // first probe (counter 0), and returns 2 from any later probe. A hit
                        // without 0x8000 returns 2 at once.
                        c.V0 = c.V1 & 0x8000; //  And Bitwise V1 with 0x8000, store the result in V0
                        if (c.V0 == 0) // If V0 equals 0, skip the following 3 instructions
                        {
                            c.V0 = c.S2 << 16; //  Shift S2 left by 16 bits to get the top 16 bits of the loop counter
                        } else // Otherwise V0 is not equal to 0
                        {
                            c.V0 = c.S2 << 16; //  Shift S2 left by 16 bits to get the top 16 bits of the loop counter
                            // S2 << 16 is zero only when the low 16 bits of the counter are zero,
                            // which means the first pass.
                            if (c.V0 == 0) // If V0 is equal to 0, skip the following instruction
                            {
                                c.V0 = c.S2 + 1; //  Increment S2 by 1
                                goto L0; //  Exit the loop, give the result
                            }
                            c.V0 = c.S2 + 1; //  Increment S2 by 1
                        }
                        c.V0 = 2; //  Store 2 in V0 (The return value / direction moved) (moved to the left)
                        goto L1; //  Exit the loop, give the result
                    }
                    c.V0 = c.S2 + 1; //  Increment S2 by 1 (This is the end of our loop body)
                    L0: //   End of loop body
                    c.S2 = c.V0; //  Set S2 to V0 (End of loop counter / our iterator)
                    c.V0 = c.V0 << 16; //  Shift V0 to the left by 16 bits
                    c.V0 = (uint)((int)c.V0 >> 16); //  Shift V0 ARITHMATIC right by 16 bits
                    // Counter and limit are compared as signed values after the counter is cut to
                    // 16 bits.
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0); //  If V0 is less than S5, then set V0 to 1; Else, set V0 to 0
                } while (c.V0 != 0); // Check the result of the previous branch and loop again if necessary
            }
            c.V0 = 0u; //  Else, use 0 as the return value
        }
        L1: // The end of our function, where we give the result in V0
        c.RA = mem.ReadU32(c.SP + 80); //  Restore the return address
        c.S5 = mem.ReadU32(c.SP + 76); //  Restore S5
        c.S4 = mem.ReadU32(c.SP + 72); //  Restore S4
        c.S3 = mem.ReadU32(c.SP + 68); //  Restore S3
        c.S2 = mem.ReadU32(c.SP + 64); //  Restore S2
        c.S1 = mem.ReadU32(c.SP + 60); //  Restore S1
        c.S0 = mem.ReadU32(c.SP + 56); //  Restore S0
        c.SP = c.SP + 88; //  Reset the stack
        // Collision function for collision checking. Returns non-zero if a collision has occurred.

    }
}
