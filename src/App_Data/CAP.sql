create table Holidays (holidayname text, HDDate text, todate text);
create table TimeTable (CourseId integer, BranchId integer, SemesterId integer, Section integer, DayId integer, Period integer, SubjectCode text);
create table Periods (Period integer, StartTime text, EndTime text);
