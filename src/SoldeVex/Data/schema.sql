-- The tables of SoldeVex PriveBex that the talent module reads and writes (SQLite). Dates are yyyyMMdd text.
CREATE TABLE PCMUSER (UserID TEXT, Token TEXT, LangId TEXT);
CREATE TABLE PCMMESSAGE (MessageID TEXT, LangId TEXT, MessageType TEXT, MessageText TEXT);
CREATE TABLE PCMAUTHOBJECT (UserID TEXT, MenuID TEXT, FieldName TEXT, FieldValue TEXT);
CREATE TABLE PCMEPGENPARAM (Parameter TEXT, StartDate TEXT, EndDate TEXT, Value1 TEXT);
CREATE TABLE PHRPYCU0307 (PayrollParameter TEXT, StartDate TEXT, EndDate TEXT, Value TEXT);
CREATE TABLE PHRPA0001 (EmployeeID TEXT, StartDate TEXT, EndDate TEXT, FullName TEXT);
CREATE TABLE PHRPA0002 (EmployeeID TEXT, StartDate TEXT, EndDate TEXT, CompanyID TEXT, EmployeeArea TEXT, EmployeeOffice TEXT, EmployeeStatus TEXT,
    EmployeeType TEXT, EmployeeSubType TEXT, PayrollGroup TEXT, Organization TEXT, Job TEXT, Position TEXT);
CREATE TABLE PHRPA0003 (EmployeeID TEXT, StartDate TEXT, EndDate TEXT, PayrollType TEXT, PayrollArea TEXT, PayrollClass TEXT, PayrollGrade TEXT);
CREATE TABLE PHRPA0004 (EmployeeID TEXT, StartDate TEXT, EndDate TEXT, WageType TEXT, Amount TEXT);
CREATE TABLE PHRPA0045 (EmployeeID TEXT, StartDate TEXT, EndDate TEXT, QualificationID TEXT, Proficiency TEXT);
CREATE TABLE PHRPA9045 (EmployeeID TEXT, Dimension TEXT, Score TEXT, Category TEXT, TalentAction TEXT, Notes TEXT, PRIMARY KEY (EmployeeID, Dimension));
CREATE TABLE PHROM0001 (ObjectID TEXT, ObjectClass TEXT, StartDate TEXT, EndDate TEXT, ObjectDescription TEXT);
CREATE TABLE PHROM0008 (ObjectID TEXT, ObjectClass TEXT, StartDate TEXT, EndDate TEXT, QualType TEXT, Qualification TEXT, Proficiency TEXT, Weight NUMERIC);
CREATE TABLE PHROM0014 (ObjectID TEXT, ObjectClass TEXT, StartDate TEXT, EndDate TEXT, PayrollType TEXT, PayrollArea TEXT, PayrollClass TEXT,
    MinimumSalary NUMERIC, MiddleSalary NUMERIC, MaximumSalary NUMERIC);
CREATE TABLE PHROM0018 (ObjectID TEXT, ObjectClass TEXT, StartDate TEXT, EndDate TEXT, JobLevel TEXT, JobFamily TEXT, JobFunction TEXT);
CREATE TABLE PHROM0027 (ObjectID TEXT, StartDate TEXT, EndDate TEXT, IndexScore TEXT, Score NUMERIC, ScoringDescription TEXT);
CREATE TABLE PHROM0046 (ObjectID TEXT, StartDate TEXT, EndDate TEXT, Responsibilities TEXT);
CREATE TABLE PHRTL0001 (EmployeeID TEXT, StartDate TEXT, EndDate TEXT, Perspective TEXT, Score NUMERIC);
CREATE TABLE PHRTLSUMCATEGORY (Category TEXT, MinScore NUMERIC, MaxScore NUMERIC);
CREATE TABLE PHRTLIDXANALYS (Dimension TEXT, IndexCode TEXT, ScoreFrom NUMERIC, ScoreTo NUMERIC, TalentAction TEXT);
CREATE TABLE PHRTLMATRIXANALYSTYP (MatrixAnalysisType TEXT, StartDate TEXT, EndDate TEXT, AxisXType TEXT, AxisYType TEXT);
CREATE TABLE PHRTLMATRIXANALYS (MatrixAnalysisType TEXT, StartDate TEXT, EndDate TEXT, "Row" INTEGER, Coloumn INTEGER, Quadrant TEXT, QuadrantName TEXT,
    QuadrantDescription TEXT, Color TEXT, XScoreMin NUMERIC, XScoreMax NUMERIC, YScoreMin NUMERIC, YScoreMax NUMERIC, TalentAction TEXT);

INSERT INTO PCMMESSAGE VALUES ('TLNOQUAL', 'EN', 'Error', 'the job has no qualification');
